/*
 * Tests special weapons and provides the Combat helpers that GameplaySkillTests also imports. The
 * atomic bomb is made once, follows the pointer until it is released, is hidden by Reload, and is
 * obtainable again after being destroyed. The land mine is tried off and on the road, hurts only
 * ground enemies, and the same instance is reused.
 */
using Gameplay;
using UnityEngine;
using Xunit;
using static Play;

static class Combat
{
    /// <summary>
    /// Returns null when the object has no component of type T.
    /// </summary>
    public static T Get<T>(string name) where T : Component => Go(name).GetComponent<T>();

    /// <summary>
    /// The third scene argument is the weapon index as text, with map "1" and "0" before it.
    /// </summary>
    public static void Build(int weapon) => Scenes.Build("gameplay", new[] { "1", "0", weapon.ToString() });

    // Screen pixels of a world point: 72 px a unit from the centre.
    public static void Drop(float x, float y)
    {
        Send("Weapons", "EnableMoving");
        // Example: Drop(1, 1) puts the pointer at (712, 432), and Drop(-6, -2) at (208, 216).
        Engine.SetPointer(640 + 72 * x, 360 + 72 * y);
        // One frame runs with the pointer moved before the press, one with the button held, and
        // one after the release.
        Engine.Step(0.02f);
        Engine.SetButton(true);
        Engine.Step(0.02f);
        Engine.SetButton(false);
        Engine.Step(0.02f);
    }
}

public class GameplayWeaponTests
{
    [Fact]
    public void WeaponIsMadeOnceFollowsPointerUntilReleaseAndReloads()
    {
        Combat.Build(0);
        var weapons = Object.FindObjectOfType<SpecialWeaponsMananger>();
        var bomb = weapons.GetAtomicBoom();
        Assert.Same(bomb, weapons.GetAtomicBoom());
        Combat.Drop(1, 1);
        Engine.SetPointer(0, 0);
        Engine.Step(0.02f);
        // After the release, moving the pointer to (0, 0) leaves the bomb at world (1, 1).
        Assert.True(Vector3.Distance(new Vector3(1, 1, 0), bomb.transform.position) < 0.01f);
        weapons.Reload();
        Assert.False(bomb.gameObject.activeSelf);
        Object.Destroy(bomb.gameObject);
        Engine.Step(0.02f);
        // Once the bomb is destroyed and one step has run, GetAtomicBoom still returns an object.
        Assert.NotNull(weapons.GetAtomicBoom());
    }

    [Fact]
    public void MineOnRoadExplodesUnderGroundEnemyOnlyAndIsReused()
    {
        Combat.Build(1);
        Send("Weapons", "GetLandMine");
        Combat.Drop(-6, -4);
        // The drop at (-6, -4) spawns no mine under SpawnMine, while the drop at (-6, -2) does.
        Assert.Equal(0, Go("SpawnMine").transform.childCount);
        Combat.Drop(-6, -2);
        var mine = Combat.Get<MineController>("Mine(Clone)");
        Assert.Equal("return", mine.GetComponent<Animator>().lastTrigger);
        // Placing the mine fires the "return" trigger, and its source set plays once.
        Assert.Equal(1, mine.sourceMineSet.playCount);
        Send("Mine(Clone)", "OnMineAvailable");
        Wait(0.1f);
        Assert.Equal(280, Combat.Get<EnemyModel>("Ground1").Health);
        Assert.Equal(80, Combat.Get<EnemyModel>("Ground2").Health);
        // Only the ground enemies lose health when the mine explodes, each to the value checked
        // here.
        Assert.Equal(200, Combat.Get<EnemyModel>("Ground3").Health);
        Assert.True(Go("ExplosionMine(Clone)").activeSelf);
        Assert.False(mine.gameObject.activeSelf);
        Combat.Drop(2, -2);
        Assert.True(mine.gameObject.activeSelf);
        // The drop at (2, -2) reactivates the same mine instance, and SpawnMine still has only one
        // child.
        Assert.Equal(1, Go("SpawnMine").transform.childCount);
        Send("Mine(Clone)", "OnMineAvailable");
        Wait(0.1f);
        Assert.Equal(300, Combat.Get<EnemyModel>("Air1").Health);
        // Over an air-only target, the mine does not explode: Air1 keeps 300 health and the mine
        // stays active.
        Assert.True(mine.gameObject.activeSelf);
    }
}
