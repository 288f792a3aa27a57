/*
 * Builds the combat half of the gameplay scene. It first makes inactive enemy, weapon, mine,
 * effect and bullet templates under the shared Prefabs holder, and hands them to their managers
 * through reflective Set calls. Then it places live enemies and, except on map 0, ready-built
 * skill towers with their targets nearby. It runs only at the end of GameplayScene.Build, so
 * GameplayManager already exists when FindObjectOfType looks it up, and MapID is already set when
 * it is read. The enemy template loop must run first, because Enemy instantiates from
 * enemyPrefabs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Gameplay;
using Parameter;
using UnityEngine;
using static SceneKit;
using Object = UnityEngine.Object;

// Combat part: road y -2, mine area below, skill towers above (screen px = 640 + 72x, 360 + 72y).
public static partial class GameplayScene
{
    /// <summary>
    /// Enemy(name, id, …) indexes this list with the enemy id, so list position must equal id: id 5
    /// needs at least six templates, stored in id order.
    /// </summary>
    static List<EnemyModel> enemyPrefabs;

    static partial void BuildCombat()
    {
        enemyPrefabs = new List<EnemyModel>();
        foreach (int id in EnemyParameterManager.Instance.GetAllEnemyIds())
        {
            // Templates sit under the inactive Prefabs root, so they stay out of play; Instantiate
            // makes parentless, active copies of them.
            var e = Obj("Enemy" + id, Prefabs);
            e.tag = GameData.ENEMY_TAG;
            Add<SpriteRenderer>(e).sprite = Art(0.8f, 0.8f);
            Trigger(e, 0.4f);
            enemyPrefabs.Add(Add<EnemyModel>(e));
        }
        // Set finds the field by name through reflection and throws MissingFieldException if
        // GameplayManager has no such field.
        Set(Object.FindObjectOfType<GameplayManager>(), "enemyPrefabs", enemyPrefabs);

        // By the header's mapping the road centre is at screen pixel (640, 216), and its 18 units
        // span 1296 px.
        var road = Obj("Road", null, 0, -2);
        road.tag = GameData.ROAD_TAG;
        Add<SpriteRenderer>(road).sprite = Art(18, 1);
        Add<BoxCollider2D>(road).size = new Vector2(18, 1);

        var weapons = Add<SpecialWeaponsMananger>(Obj("Weapons"));
        Set(weapons, "atomicBoomPrefab", Weapon<AtomicBoomController>("AtomicBomb"));
        Set(weapons, "gravityFieldPrefab", Weapon<GravityFieldController>("GravityField"));
        // The extra road controller and the 0.3 trigger go onto the land mine template before it
        // is handed over, so everything made from it carries both.
        var landMine = Weapon<LandMineController>("LandMine");
        Add<LandMineRoadController>(landMine.gameObject);
        Trigger(landMine.gameObject, 0.3f);
        Set(weapons, "landMinePrefab", landMine);

        var mine = Obj("Mine", Prefabs);
        Add<SpriteRenderer>(mine).sprite = Art(0.6f, 0.6f);
        Add<Animator>(mine);
        // Trigger returns the collider, so it can be switched off in the same statement; the mine
        // template keeps a disabled trigger.
        Trigger(mine, 0.3f).enabled = false;
        var mc = Add<MineController>(mine);
        mc.sourceMineSet = Add<AudioSource>(mine);
        // Hidden gives the child a sprite and deactivates it, so GetComponent returns the
        // SpriteRenderer Hidden just added.
        Set(mc, "rangeSprite", Hidden(Obj("MineRange", mine)).GetComponent<SpriteRenderer>());
        Set(mc, "vetDen", Hidden(Obj("VetDen", mine)));
        Set(Add<SpawnMine>(Obj("SpawnMine")), "minePrefabs", mc);

        Set(Add<EffectSpawner>(Obj("Effects")), "prefabs", new List<EffectsController> {
            Effect<ExplosionMineController>("ExplosionMine", EffectKey.ExplosionMine),
            Effect<EffectBurningController>("EffectBurning", EffectKey.EffectBurning) });

        // Ids 4, 2, 2 and 5 index enemyPrefabs, so at least six enemy types must exist; all four
        // stand on the road line at y -2, Air1 included.
        Enemy("Ground1", 4, -6, -2);
        Enemy("Ground2", 2, -5, -2);
        Enemy("Ground3", 2, -3, -2);
        Enemy("Air1", 5, 2, -2);

        // The second argument becomes aoeRange: 0 for Bullet and Bullet5, 1 for Bullet7.
        var bullet = Bullet("Bullet", 0);
        var bullet5 = Bullet("Bullet5", 0);
        // Bullet5 carries the burning buff key and is the bullet given to Tower5 below.
        Set(Add<Tower5Ultimate0Bullet>(bullet5.gameObject), "buffKey", EnemyModel.BURNING);
        var bullet7 = Bullet("Bullet7", 1);
        // Tower7Ultimate1Bullet is pointed back at the BulletModel on its own object.
        Set(Add<Tower7Ultimate1Bullet>(bullet7.gameObject), "bulletModel", bullet7);

        // The skill towers stand ready built, as the missing in-game upgrade would leave them. Map 0 has none: there the
        // player's first tower unlocks the wave buttons.
        if (GameData.Instance.MapID == 0) return;
        var t5 = Tower("Tower5", 5, 3, -6, 3.5f, bullet5);
        Add<Tower5Ultimate0>(t5.gameObject).Init(8, 3000);
        // Fire1 stands two units below Tower5: (-6, 1.5) against (-6, 3.5).
        Enemy("Fire1", 4, -6, 1.5f);

        Tower("Tower7", 7, 3, -1.5f, 3.5f, bullet7);
        Enemy("Area1", 4, -1.5f, 1.7f);
        Enemy("Area2", 4, -0.9f, 1.7f);

        // Cleaner is tower id 0 at level 0 and fires the plain bullet; its skill acts through the
        // fire event below, not on its own.
        var cleaner = Tower("Cleaner", 0, 0, 2.5f, 3.5f, bullet);
        var clear = Add<TowerSkillClearEnemyBuff>(cleaner.gameObject);
        // Each shot passes its target e to ClearEnemyBuff; the bullet argument b is unused.
        cleaner.GetComponent<TowerAttackSingleTargetController>().OnFireBullet += (b, e) => clear.ClearEnemyBuff(e);
        var shielded = Enemy("Shielded", 4, 2.5f, 2);
        // Shielded starts with two buffs that differ in the Buff constructor's first flag, both
        // using ChooseMax for value and duration.
        shielded.BuffsHolder.AddBuff("Shield", new Buff(true, 50, 100), BuffStackLogic.ChooseMax, BuffStackLogic.ChooseMax);
        shielded.BuffsHolder.AddBuff("Slow", new Buff(false, 30, 100), BuffStackLogic.ChooseMax, BuffStackLogic.ChooseMax);

        // With a null bullet, Tower adds no attack controller, so the Enhancer only carries its
        // buff skill.
        var enhancer = Tower("Enhancer", 3, 0, 6.5f, 3.5f, null);
        var skill = Add<TowerSkillAddBuffToNeighbors>(enhancer.gameObject);
        // Ally1 and Ally2 stand at x 5.5 and 7.5, one unit either side of the Enhancer at 6.5,
        // inside the 1.3 radius of this Neighbors trigger.
        Set(skill, "neighborTowers", Add<NeighborTowers>(Trigger(Obj("Neighbors", enhancer.gameObject), 1.3f).gameObject));
        Set(skill, "isForEnhancerTower", true);
        var links = new List<AnimationController>();
        for (int i = 1; i <= 2; i++) links.Add(Add<AnimationController>(Hidden(Obj("Link" + i, enhancer.gameObject))));
        Set(skill, "animationAttack", links);
        // BuffDefinition is a private nested type, so List<BuffDefinition> is built by
        // MakeGenericType, created untyped and filled through IList.
        var defType = typeof(TowerSkillAddBuffToNeighbors).GetNestedType("BuffDefinition", BindingFlags.NonPublic);
        var defs = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(defType));
        // Two definitions: Damage 20 kept by ChooseMax and Reload 10 kept by ChooseMin, each
        // lasting 60.
        foreach (var (key, value, logic) in new[] { ("Damage", 20f, BuffStackLogic.ChooseMax), ("Reload", 10f, BuffStackLogic.ChooseMin) })
        {
            object d = Activator.CreateInstance(defType);
            // name and buffKey both get the same key, e.g. "Damage".
            foreach (var f in new[] { "name", "buffKey" }) Set(d, f, key);
            Set(d, "isPositive", true);
            Set(d, "value", value);
            Set(d, "duration", 60f);
            // One stacking rule serves both value and duration.
            Set(d, "valueStackLogic", logic);
            Set(d, "durationStackLogic", logic);
            defs.Add(d);
        }
        Set(skill, "buffs", defs);
        Tower("Ally1", 0, 0, 5.5f, 3.5f, bullet);
        Tower("Ally2", 1, 0, 7.5f, 3.5f, bullet);

        // The turret stands alone at (5, 0); its Gun child, a 0.3 by 1 sprite, is the transform
        // assigned to gun.
        var turret = Add<TowerTurringController>(Obj("Turret", null, 5, 0));
        turret.gun = Obj("Gun", turret.gameObject).transform;
        Add<SpriteRenderer>(turret.gun.gameObject).sprite = Art(0.3f, 1);
        turret.speed = 2;
    }

    /// <summary>
    /// The copy has no parent, so it is active even though its template is not; Init gets the same
    /// id that picked the template.
    /// </summary>
    static EnemyModel Enemy(string name, int id, float x, float y)
    {
        var e = Object.Instantiate(enemyPrefabs[id]);
        e.name = name;
        e.transform.position = new Vector3(x, y, 0);
        e.Init(id);
        return e;
    }

    /// <summary>
    /// Returns the collider so callers can change it, as Mine disables it, or reach its gameObject,
    /// as Neighbors does.
    /// </summary>
    static CircleCollider2D Trigger(GameObject go, float radius)
    {
        var c = Add<CircleCollider2D>(go);
        c.radius = radius;
        c.isTrigger = true;
        return c;
    }

    /// <summary>
    /// Weapon templates are hidden children of Prefabs; the returned component is what gets handed
    /// to SpecialWeaponsMananger.
    /// </summary>
    static T Weapon<T>(string name) where T : Component
    {
        var go = Hidden(Obj(name, Prefabs));
        return Add<T>(go);
    }

    /// <summary>
    /// T and EffectsController share one template object, and key is set on the returned
    /// EffectsController.
    /// </summary>
    static EffectsController Effect<T>(string name, EffectKey key) where T : Component
    {
        var go = Obj(name, Prefabs);
        Add<SpriteRenderer>(go).sprite = Art(1, 1);
        Add<T>(go);
        var e = Add<EffectsController>(go);
        e.key = key;
        return e;
    }

    static BulletModel Bullet(string name, float aoe)
    {
        var go = Obj(name, Prefabs);
        go.tag = GameData.BULLET_TAG;
        Add<SpriteRenderer>(go).sprite = Art(0.2f, 0.2f);
        var b = Add<BulletModel>(go);
        b.aoeRange = aoe;
        return b;
    }

    /// <summary>
    /// Places a live tower at (x, y) with no parent. The fill child is attached and deactivated,
    /// and an attack controller is added only for a non-null bullet, all before StartBuild.
    /// </summary>
    static TowerModel Tower(string name, int id, int level, float x, float y, BulletModel bullet)
    {
        var go = Obj(name, null, x, y);
        go.tag = GameData.TOWER_TAG;
        Add<SpriteRenderer>(go).sprite = Art(1, 1);
        Add<CircleCollider2D>(go).radius = 0.4f;
        var model = Add<TowerModel>(go);
        var fill = Obj(name + "Fill", go, 0, 0.8f);
        Set(model, "buildTowerFilled", Add<BuildTowerFilled>(fill));
        fill.SetActive(false);
        if (bullet != null) Set(Add<TowerAttackSingleTargetController>(go), "bulletPrefab", bullet);
        // StartBuild runs last, once buildTowerFilled and any bulletPrefab are in place.
        model.StartBuild(id, level);
        return model;
    }
}
