/*
 * Tests wave start in the gameplay scene: the click on a wave button, the automatic countdown, the
 * early-call payout, map 0 waiting for the first tower, the canvas start button, and the one-time
 * tutorial popup. Find and Place come from GameplayPlacementTests through a static import. Each
 * test rebuilds the scene, and some also clear PlayerPrefs, so state stored earlier cannot affect
 * the checks.
 */
using Gameplay;
using Middle;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameplayPlacementTests;
using static Play;

public class GameplayWaveTests
{
    /// <summary>
    /// Prefers a TextMesh and falls back to a UI Text. If no active object has that name, Find
    /// returns null and the call throws.
    /// </summary>
    static string Text(string name) => Find(name).GetComponent<TextMesh>()?.text ?? Find(name).GetComponent<Text>().text;

    static GameplayManager Manager => GameplayManager.Instance;

    [Fact]
    public void ClickStartsTheWaveAndTheCountdownStartsTheNextByItself()
    {
        // Clears every saved pref first, so values written by earlier tests cannot affect this
        // one.
        PlayerPrefs.DeleteAll();
        Scenes.Build("gameplay", new[] { "1", "0", "0" });
        Assert.Equal("---", Text("WaveTime1"));
        Find("WaveButton0").SendMessage("StartWave");
        Assert.True(UnlockedEnemies.EnemyAppeared(0));
        // The button is gone after its click. Find returns null for a destroyed object and for an
        // inactive one alike.
        Assert.Null(Find("WaveButton0"));
        Wait(3);
        Assert.Equal("10", Text("WaveTime0"));
        Assert.NotNull(Find("AirShadow"));
        Wait(10);
        // With no further click, wave 2 has started 13 s after the first click, and the AirShadow
        // object has gone.
        Assert.Equal(2, Manager.CurrentWave);
        Assert.True(UnlockedEnemies.EnemyAppeared(3));
        Assert.Null(Find("AirShadow"));
    }

    [Fact]
    public void EarlyClickPaysTheSecondsLeft()
    {
        Scenes.Build("gameplay", new[] { "1", "0", "0" });
        Find("WaveButton0").SendMessage("StartWave");
        Wait(5);
        float early = 0;
        // The handler is attached after the 5 s wait, so it records only the early call made by
        // the next click.
        Find("InMapStartWave").GetComponent<InMapStartWaveButtonsManager>().OnEarlyCall += (s, total) => early = s;
        Find("WaveButton1").SendMessage("StartWave");
        Assert.Equal(180, CanvasController.Instance.money.Money);
        Assert.Equal("$180", Text("Money"));
        // The early click adds 80 to the money, shown as "+80" and as a total of $180.
        Assert.Equal("+80", Text("WaveBonus"));
        // The handler must receive about 2.5 s, within 2.4 to 2.6.
        Assert.InRange(early, 2.4f, 2.6f);
        Assert.Equal(2, Manager.CurrentWave);
    }

    [Fact]
    public void OnMapZeroClicksWaitForTheFirstTower()
    {
        Scenes.Build("gameplay", new[] { "0", "0", "0" });
        Find("WaveButton0").SendMessage("StartWave");
        // On map "0" the first click does not start a wave. CurrentWave stays 0 until a tower is
        // placed and its 1.1 s build has passed.
        Assert.Equal(0, Manager.CurrentWave);
        Place(0, 600, 300);
        Wait(1.1f);
        Assert.NotNull(Find("WaveTutorial"));
        Find("WaveButton0").SendMessage("StartWave");
        Assert.Equal(1, Manager.CurrentWave);
        Assert.Null(Find("WaveTutorial"));
    }

    [Fact]
    public void CanvasStartWaveButtonCountsDownAndPaysTheBonus()
    {
        // The fourth argument, "canvas", builds the variant that uses a canvas StartWaveButton
        // instead of buttons on the map.
        Scenes.Build("gameplay", new[] { "1", "2", "0", "canvas" });
        var button = Find("StartWaveButton");
        Assert.Equal("---", Text("StartWaveTime"));
        button.SendMessage("OnClickStartWave");
        Assert.Null(Find("TutorialHand"));
        Wait(0.6f);
        Assert.Equal(-150, button.transform.localPosition.x, 1);
        Wait(2.5f);
        Assert.Equal("10", Text("StartWaveTime"));
        // The button is at x -150 at 0.6 s and at x 60 by 3.1 s, when the countdown reads "10".
        Assert.Equal(60, button.transform.localPosition.x, 1);
        button.SendMessage("OnClickStartWave");
        Assert.Equal("+$100", Text("Bonus"));
        Engine.Step(0.02f);
        // The "+$100" label appears at once, but the money reaches 200 only after one more 0.02
        // step.
        Assert.Equal(200, CanvasController.Instance.money.Money);
        Wait(2.1f);
        Assert.Null(Find("Bonus"));
    }

    [Fact]
    public void GameplayTutorialOpensOnceAfterItsDelayOnMapZeroEasy()
    {
        Scenes.Build("gameplay", new[] { "0", "0", "0" });
        Wait(0.9f);
        Assert.Null(Find("TutorialPopup(Clone)"));
        Wait(0.2f);
        // The popup opens between 0.9 s and 1.1 s. Afterwards CheckConditionOpenTutorial is false,
        // so it will not open a second time.
        Assert.NotNull(Find("TutorialPopup(Clone)"));
        Assert.False(GameplayUIRootController.Instance.CheckConditionOpenTutorial());
        Scenes.Build("gameplay", new[] { "1", "0", "0" });
        Wait(1.5f);
        // On map "1" no popup appears, even after 1.5 s.
        Assert.Null(Find("TutorialPopup(Clone)"));
    }
}
