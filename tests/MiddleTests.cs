/*
 * Tests upgrade progress and the values derived from it. Tier levels decide IsUpgradable and
 * IsMaxed. The progress is turned into global buffs and scaled tower parameters, but only after
 * Refresh runs. Progress and area unlocks are saved to the prefs file, whose path the test module
 * sets through PLAYERPREFS_PATH. Tests run one at a time (DisableTestParallelization), and the
 * test that saves progress resets and saves it again at the end, so later tests start with no
 * upgrades.
 */
using System;
using System.IO;
using Middle;
using Parameter;
using UnityEngine;
using Xunit;

public class MiddleTests
{
    [Fact]
    public void TierIsMaxedOnlyWhenBothOptionsReachTheTopLevel()
    {
        var tier = new TierUpgradeStatus { Option1Level = TierUpgradeStatus.MaxLevel, Option2Level = 2 };
        // Option 1 is already at MaxLevel, so it cannot be upgraded, while option 2 can.
        Assert.False(tier.IsUpgradable(1));
        Assert.True(tier.IsUpgradable(2));
        Assert.False(tier.IsMaxed);
        tier.Option2Level++;
        Assert.True(tier.IsMaxed);
    }

    [Fact]
    public void UpgradeLevelsBuffEarlyCallAndTowerValues()
    {
        GlobalUpgradeProgress progress = UserDataScriptableObject.Instance.GlobalUpgradeProgress;
        progress.ResetData();
        // Starts from no upgrades and refreshes, so the base damage, range and reload are captured
        // before any tier is set.
        Refresh();
        TowerParameter towers = TowerParameter.Instance;
        int damage = towers.GetDamage(0, 0), range = towers.GetRangeMax(0, 0), reload = towers.GetReload(0, 0);
        Assert.Equal(0, GlobalBuff.Instance.GetValue(GlobalUpgradeItem.EarlyCall));

        var tiers = progress.Data.Tiers;
        tiers[0].Option1Level = 2;
        tiers[0].Option2Level = 1;
        tiers[1].Option1Level = 1;
        tiers[1].Option2Level = 3;
        tiers[2].Option1Level = 1;
        Refresh();

        // Level n reads Values[n - 1], so level 1 is the first entry.
        Func<int, int, int, int> percent = (t, o, level) => GlobalUpgradeParameter.Instance.GetTierOptionParameter(t, o).Values[level - 1];
        // EarlyCall adds two percentages: tier 0 option 1 at level 2, and tier 2 option 1 at level
        // 1.
        Assert.Equal(percent(0, 1, 2) + percent(2, 1, 1), GlobalBuff.Instance.GetValue(GlobalUpgradeItem.EarlyCall));
        Assert.Equal(Mathf.RoundToInt(damage * (1 + percent(0, 2, 1) / 100f)), towers.GetDamage(0, 0));
        Assert.Equal(Mathf.RoundToInt(range * (1 + percent(1, 1, 1) / 100f)), towers.GetRangeMax(0, 0));
        // Damage and range grow by the percentage, and reload shrinks by it, each rounded. For
        // example, a damage of 10 with 10 percent becomes round(11.0) = 11.
        Assert.Equal(Mathf.RoundToInt(reload * (1 - percent(1, 2, 3) / 100f)), towers.GetReload(0, 0));

        progress.ResetData();
        Refresh();
        // After a reset and a Refresh, the damage returns to its base value.
        Assert.Equal(damage, towers.GetDamage(0, 0));
    }

    [Fact]
    public void ProgressAndUnlocksAreKeptInThePrefsFile()
    {
        PlayerPrefs.DeleteAll();
        Assert.True(UserData.Instance.GetAreaStatus(0));
        Assert.False(UserData.Instance.GetAreaStatus(2));
        UserData.Instance.SetAreaStatus(2);
        GlobalUpgradeProgress progress = UserDataScriptableObject.Instance.GlobalUpgradeProgress;
        progress.ResetData();
        progress.Data.Tiers[1].Option2Level = 2;
        progress.Data.StarsSpent = 5;
        progress.SaveData();

        // The stub saves every pref as a key=value line, so the keys can be checked in the raw
        // file text.
        string file = File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"));
        Assert.Contains("Area_2=1", file);
        Assert.Contains("UpgradeTier_1_2=2", file);
        Assert.Contains("UpgradeStarsSpent=5", file);
        // A new instance reads the saved tier level back from the prefs.
        GlobalUpgradeProgress loaded = new GlobalUpgradeProgress();
        Assert.Equal(2, loaded.Data.Tiers[1].Option2Level);
        Assert.True(UserData.Instance.GetAreaStatus(2));

        // Resets and saves the progress again, so no upgrade is left in the file for later tests.
        progress.ResetData();
        progress.SaveData();
    }

    /// <summary>
    /// Recomputes the global buffs first and the tower parameters after them. The tests call it
    /// after each change to progress and before reading any value.
    /// </summary>
    static void Refresh()
    {
        GlobalBuff.Instance.RefreshBuff();
        TowerParameter.Instance.RefreshParameter();
    }
}
