/*
 * Tests the gameplay scene's speed button and tower placement. Each test builds the scene with the
 * arguments "1", "0", "0", sends UI messages by name, and drives the pointer through Engine. Find
 * and Place are internal statics so that GameplayWaveTests can reuse them through a static import.
 */
using Gameplay;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameplayPlacementTests
{
    internal static GameObject Find(string name) => GameObject.Find(name);

    // Chooses a tower in the group, drags it to the screen point and releases it there.
    internal static TowerModel Place(int id, float x, float y)
    {
        Find("TowerGroup").SendMessage("ChooseTower", id);
        // The clone is looked up right after ChooseTower, so that message must create it at once.
        // The stub's GameObject.Find skips inactive objects, so the clone must also be active.
        var tower = Find("Tower" + id + "(Clone)").GetComponent<TowerModel>();
        Engine.SetPointer(x, y);
        Engine.SetButton(true);
        Wait(0.1f);
        Engine.SetButton(false);
        // After the release, one more 0.02 step runs before the tower is returned, so callers see
        // the frame after the drop.
        Engine.Step(0.02f);
        return tower;
    }

    [Fact]
    public void SpeedButtonSwitchesX2AndBackAndKeepsTimeScaleWhilePaused()
    {
        Scenes.Build("gameplay", new[] { "1", "0", "0" });
        var speed = Find("SpeedButton");
        speed.SendMessage("OnClick");
        Assert.Equal(1.5f, Time.timeScale);
        // Fixed steps shrink with the speed: 0.02 / 1.5 ≈ 0.0133.
        Assert.Equal(0.02f / 1.5f, Time.fixedDeltaTime);
        Assert.Equal("X2", speed.GetComponent<Text>().text);
        // Index 2 of the most recently recorded analytics event must hold the X2 label.
        Assert.Equal(KeyAnalytics.LABE_SPEED_X2, Analytics.Events[^1][2]);
        GameData.Instance.IsPause = true;
        speed.SendMessage("OnClick");
        Assert.Equal("X1", speed.GetComponent<Text>().text);
        // While paused, the click still switches the label back to X1, but the time scale stays at
        // 1.5.
        Assert.Equal(1.5f, Time.timeScale);
    }

    [Fact]
    public void TowerIsBuiltOnFreeGroundAndGoesBackToThePoolOverTheObstacle()
    {
        Scenes.Build("gameplay", new[] { "1", "0", "0" });
        TowerModel added = null;
        GameData.Instance.OnTowerAdded += t => { if (t.name == "Tower0(Clone)") added = t; };
        var built = Place(0, 600, 300);
        Assert.True((built.transform.position - new Vector3(-0.556f, -0.033f, 0)).magnitude < 0.01f);
        Assert.Equal(GameData.TOWER_LAYER_NAME, built.GetComponent<SpriteRenderer>().sortingLayerName);
        // OnTowerAdded has not fired on the drop itself. The handler only records the Tower0
        // clone, and it fires during the 1.1 s wait that follows.
        Assert.Null(added);
        Wait(1.1f);
        Assert.Same(built, added);
        Assert.True(built.IsBuilt);

        var blocked = Place(1, 856, 374);
        // A drop over the obstacle leaves the tower inactive, and GetTower(1) returns that same
        // instance, so it went back to the pool rather than being destroyed.
        Assert.False(blocked.gameObject.activeSelf);
        Assert.NotNull(Find("TowerGroup"));
        Assert.Same(blocked, SpawnTower.Current.GetTower(1));
    }

}
