/*
 * Assembles the gameplay scene from command-line numbers. It resets GameData's run state and sets
 * map, battle level and weapon. It then creates camera, sound, canvas, manager, tower templates,
 * obstacle, lines, wave buttons and tutorial objects, and finally calls BuildCombat. Order
 * matters: GameplayManager and MapID must exist before BuildCombat looks them up. The helpers at
 * the end give objects placeholder sprites, and Hidden also deactivates them.
 */
using System.Collections.Generic;
using Gameplay;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class GameplayScene
{
    /// <summary>
    /// Implemented in the combat part, which adds enemies, weapons and towers.
    /// </summary>
    static partial void BuildCombat();

    // args: map, battle level, weapon (defaults 1 0 0); "canvas" anywhere puts the canvas StartWaveButton in place of the in-map buttons.
    public static void Build(string[] args)
    {
        // Arg parses position i or returns d when args is shorter. int.Parse throws on text, so
        // "canvas" must follow all three numbers: "2 1 canvas" fails parsing "canvas" as the
        // weapon.
        int Arg(int i, int d) => args.Length > i ? int.Parse(args[i]) : d;
        bool canvasButton = System.Array.IndexOf(args, "canvas") >= 0;
        var data = GameData.Instance;
        // The run is reset before map, level and weapon are assigned from this call's arguments.
        data.ResetRun();
        data.MapID = Arg(0, 1);
        data.BattleLevel = (BattleLevel)Arg(1, 0);
        data.WeaponId = Arg(2, 0);

        var cam = Obj("Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        // An orthographic size of 5 shows 10 world units from bottom to top.
        Add<Camera>(cam).orthographicSize = 5;
        Add<CameraController>(cam);

        var sound = Add<UISoundManager>(Obj("UISound"));
        // Each of the three sound fields gets its own AudioSource on the UISound object.
        foreach (var f in new[] { "click", "buy", "close" }) Set(sound, f, Add<AudioSource>(sound.gameObject));

        // Canvas children use pixel offsets from the screen centre.
        var canvas = Add<Gameplay.CanvasController>(Obj("Canvas"));
        // Three icons named IconEasy, IconNormal and IconHard, in that order.
        canvas.missionLevelIcon = new[] { Named(Art(1, 1), "IconEasy"), Named(Art(1, 1), "IconNormal"), Named(Art(1, 1), "IconHard") };
        // (-560, 320) is 80 px in from the left and 40 px down from the top of a frame centred on
        // (640, 360).
        var money = Obj("Money", canvas.gameObject, -560, 320);
        Add<Text>(money);
        canvas.money = Add<MoneyController>(money);
        // The start money is the int 100; Set converts it if the field has another primitive type.
        Set(canvas.money, "money", 100);
        var group = Obj("TowerGroup", canvas.gameObject, 0, -320);
        canvas.groupChooseController = Add<GroupChooseController>(group);
        // The two choices sit at x -40 and 40 (80i - 40).
        for (int i = 0; i < 2; i++) Add<Image>(Obj("Choice" + i, group, 80 * i - 40)).sprite = Art(1, 1);
        var speed = Obj("SpeedButton", canvas.gameObject, 560, 320);
        Add<Text>(speed).text = "X1";
        Add<SpeedButtonController>(speed);
        if (canvasButton)
        {
            // The anchor sits on the left edge at -640, and the button 60 px right of it.
            var b = Obj("StartWaveButton", Obj("StartWaveAnchor", canvas.gameObject, -640), 60);
            Add<Image>(b);
            Add<Button>(b);
            var sw = Add<StartWaveButton>(b);
            sw.timeTxt = Add<Text>(Obj("StartWaveTime", b));
            sw.icon = Obj("StartWaveIcon", b, 0, 40);
            Add<Image>(sw.icon);
            var bonus = Obj("Bonus", b, 0, 60);
            Set(sw, "freeTimeText", Add<Text>(bonus));
            bonus.SetActive(false);
        }

        var gm = Add<GameplayManager>(Obj("GameplayManager"));
        // The range indicator starts at (-100, 100), far outside the 10-unit-high view.
        var range = Obj("TowerRange", null, -100, 100);
        var rc = Add<TowerRangeController>(range);
        rc.haveRangeAttackMin = true;
        rc.rangeAttackMax = Circle("RangeMax", range, Color.white);
        rc.rangeAttackMin = Circle("RangeMin", range, new Color(1, 0, 0, 0.2f));
        gm.towerRange = range;
        var gates = new List<Transform>();
        // The gates stand at (-9, 2) and (-9, -2), since y = 2 - 4i.
        for (int i = 0; i < 2; i++) gates.Add(Obj("Gate" + i, null, -9, 2 - 4 * i).transform);
        Set(gm, "gates", gates);

        // SpawnTower sits at y -20, below the visible area.
        var spawn = Add<SpawnTower>(Obj("SpawnTower", null, 0, -20));
        var hit = Obj("HitGround", Prefabs);
        Add<SpriteRenderer>(hit).sprite = Art(1, 1);
        var towers = new List<TowerModel>();
        for (int i = 0; i < 2; i++)
        {
            var t = Obj("Tower" + i, Prefabs);
            t.tag = GameData.TOWER_TAG;
            Add<SpriteRenderer>(t).sprite = Art(2, 2);
            Trigger(t, 1);
            var model = Add<TowerModel>(t);
            Add<BuyTower>(t).hitGroundEffect = hit;
            // TowerSoundController is never added directly, so one of the components added above
            // must bring it along; Set on a null target throws.
            var snd = t.GetComponent<TowerSoundController>();
            Set(snd, "place", Add<AudioSource>(t));
            Set(snd, "denied", Add<AudioSource>(t));
            // The build fill hangs 1.2 above the tower and starts inactive, like the size view
            // below.
            var fill = Obj("BuildFill", t, 0, 1.2f);
            Add<Image>(fill);
            Set(model, "buildTowerFilled", Add<BuildTowerFilled>(fill));
            fill.SetActive(false);
            var size = Obj("Size", t);
            Add<SpriteRenderer>(size).sprite = Art(2, 2);
            Set(model, "sizeView", size);
            size.SetActive(false);
            towers.Add(model);
        }
        Set(spawn, "towerPrefabs", towers);

        // The obstacle is tagged "obstacle" and has a trigger box matching its 1.5 sprite, at (3,
        // 1).
        var obstacle = Obj("Obstacle", null, 3, 1);
        obstacle.tag = "obstacle";
        Add<SpriteRenderer>(obstacle).sprite = Art(1.5f, 1.5f);
        var box = Add<BoxCollider2D>(obstacle);
        box.size = new Vector2(1.5f, 1.5f);
        box.isTrigger = true;

        var line = Add<LineManager>(Obj("Line"));
        Set(line, "groundShadow", Hidden(Obj("GroundShadow", line.gameObject)));
        Set(line, "airShadow", Hidden(Obj("AirShadow", line.gameObject)));

        // Without "canvas", one in-map button is built per gate: WaveButton i at (-8, 2 - 4i), one
        // unit right of Gate i.
        if (!canvasButton)
        {
            var buttons = Add<InMapStartWaveButtonsManager>(Obj("InMapStartWave"));
            for (int i = 0; i < 2; i++)
            {
                var b = Obj("WaveButton" + i, buttons.gameObject, -8, 2 - 4 * i);
                var icon = Add<SpriteRenderer>(b);
                var button = Add<InMapStartWaveButton>(b);
                Set(button, "icon", icon);
                Set(button, "renderer", icon);
                Set(button, "bonusMoneyStartPosition", b.transform);
                // The countdown text sits 0.6 below its button.
                Set(button, "textCountDownTime", Add<TextMesh>(Obj("WaveTime" + i, b, 0, -0.6f)));
                Set(button, "positionLine", GateIndicator.PositionLine.Left);
            }
            Set(buttons, "tutorialObject", Hidden(Obj("WaveTutorial", buttons.gameObject, -7, 0)));
            var bonus = Obj("WaveBonus");
            Set(buttons, "textBonusMoney", Add<TextMesh>(bonus));
            Set(buttons, "bonusMoneyObject", bonus);
            bonus.SetActive(false);
        }

        // The popup template lives under Prefabs and is also deactivated itself.
        var popup = Obj("TutorialPopup", Prefabs);
        Add<GameplayTutorialPopupController>(popup);
        popup.SetActive(false);
        var root = Add<GameplayUIRootController>(Obj("UIRoot"));
        Set(root, "gameplayTutorial", popup);
        Set(root, "delayTimeOpenTutorial", 1f);
        var tutorial = Obj("Tutorial");
        Add<TutorialManager>(tutorial);
        Add<SpriteRenderer>(Obj("TutorialHand", tutorial)).sprite = Art(1, 1);
        Add<WeaponChooseController>(Obj("WeaponChoose"));

        // Runs last because it looks up GameplayManager and reads the MapID set above.
        BuildCombat();
    }

    /// <summary>
    /// Renames the sprite in place and returns it, for inline use.
    /// </summary>
    static Sprite Named(Sprite s, string name)
    {
        s.name = name;
        return s;
    }

    /// <summary>
    /// Child circle tinted with the given colour; RangeMin is red at alpha 0.2.
    /// </summary>
    static GameObject Circle(string name, GameObject parent, Color color)
    {
        var go = Obj(name, parent);
        var r = Add<SpriteRenderer>(go);
        r.sprite = Art(1, 1);
        r.color = color;
        Add<RangeCircleController>(go);
        return go;
    }

    /// <summary>
    /// Adds a placeholder sprite, then deactivates the object; callers may still fetch that
    /// SpriteRenderer, as the mine range does.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        Add<SpriteRenderer>(go).sprite = Art(1, 1);
        go.SetActive(false);
        return go;
    }
}
