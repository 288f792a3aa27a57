/*
 * Drives the world map scene through its UI and checks what the player sees and what gets saved.
 * Each test wipes saved preferences, seeds a few integer keys and rebuilds the scene. It then
 * sends messages to named objects and checks label text, sprites, sound play counts and stored
 * values. The tests cover the map marker, unlocking areas, the shop, upgrades and the
 * encyclopedia.
 */
using Middle;
using UnityEngine;
using Xunit;
using static Play;

public class WorldMapTests
{
    static string Text(string name) => Go(name).GetComponent<UILabel>().text;

    /// <summary>
    /// Reads the label at PriceButton/Price under a shop row, so the shop assertions depend on that
    /// child path.
    /// </summary>
    static string Price(string row) => Go(row).transform.Find("PriceButton/Price").GetComponent<UILabel>().text;

    static void Build(params (string key, int value)[] prefs)
    {
        // Clearing everything first means each scene starts from only the keys the test seeds.
        PlayerPrefs.DeleteAll();
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        // The scene is built after the keys are written, so its startup reads the seeded values.
        Scenes.Build("worldmap", new string[0]);
    }

    [Fact]
    public void MarkerSitsOnSavedMapAndUnlockReloadsButtons()
    {
        Build(("CurrentMapPlay", 2));
        Assert.Equal("Pin2", Go("Marker").transform.parent.name);
        Assert.Equal(2, Config.Instance.currentMapLevelSelected);
        Assert.Equal("map_locked", Go("Map3").GetComponent<UISprite>().spriteName);
        // Unlocking area 3 changes Map3's sprite and also stores the area as unlocked in UserData.
        Send("UIRoot", "UnlockArea", 3);
        Assert.Equal("map_unlocked", Go("Map3").GetComponent<UISprite>().spriteName);
        Assert.True(UserData.Instance.GetAreaStatus(3));
        var root = Object.FindObjectOfType<WorldMap.UIRootController>();
        // Two reads return the same instance, so the property caches its popup controller.
        Assert.Same(root.AskRatePopupController, root.AskRatePopupController);
    }

    [Fact]
    public void HighlightNextLevelMovesMarkerOnce()
    {
        // With the highlight flag set, the marker goes to the next map's pin (3) instead of the
        // current one (1), and the flag is cleared.
        Build(("CurrentMapPlay", 1), ("NextMapPlay", 3), ("HighLightNextLevel", 1));
        Assert.Equal("Pin3", Go("Marker").transform.parent.name);
        Assert.False(UserData.Instance.IsHighLightNextLevel);
        // The scene is rebuilt without wiping the preferences, so CurrentMapPlay stays 1 and the
        // consumed flag puts the marker back on Pin1.
        Scenes.Build("worldmap", new string[0]);
        Assert.Equal("Pin1", Go("Marker").transform.parent.name);
    }

    [Fact]
    public void ShopShowsEveryRowAndNotPaidBuyOwnsNothing()
    {
        Build();
        Send("ShopPopup", "OpenFromMaplevelPopup");
        Assert.Equal(10, Go("Grid").transform.childCount);
        Assert.Equal("$1.99", Price("remove_ads"));
        Assert.Equal(128, Go("remove_ads").transform.Find("Icon").GetComponent<UISprite>().width);
        // Two buy clicks play the buy sound twice. No payment completes, so BlockAds stays false
        // and both prices survive a reload.
        Send("remove_ads", "OnClickBuyButton");
        Send("tower_8", "OnClickBuyButton");
        Send("ShopPopup", "Reload");
        Assert.Equal(2, Go("Buy").GetComponent<AudioSource>().playCount);
        Assert.False(Config.Instance.BlockAds);
        Assert.Equal("$1.99", Price("remove_ads"));
        Assert.Equal("$0.99", Price("tower_8"));
        Send("ShopClose", "OnClick");
        Assert.False(Go("ShopPopup").activeSelf);
        Assert.Equal(1, Go("Close").GetComponent<AudioSource>().playCount);
    }

    [Fact]
    public void SavedPurchasesShowOwned()
    {
        // Saved ownership shows as "Owned" and disables the row button, while the unowned tower_8
        // still shows its price.
        Build(("BlockAds", 1), ("UnlockTower_9", 1));
        Send("ShopPopup", "OpenFromMaplevelPopup");
        Assert.Equal("Owned", Price("remove_ads"));
        Assert.False(Go("remove_ads").GetComponent<UIButton>().enabled);
        Assert.Equal("Owned", Price("tower_9"));
        Assert.Equal("$0.99", Price("tower_8"));
    }

    [Fact]
    public void UpgradeSpendsStarsRaisesBuffAndResetRefunds()
    {
        Build(("StarCount", 4), ("NumberDiamond", 25));
        // Upgrade progress is reset before the test so the star counts below start from the seeded
        // 4.
        UserDataScriptableObject.Instance.GlobalUpgradeProgress.ResetData();
        Send("UpgradeButton", "OnClick");
        Send("T0O1", "SetAsSelectedSkill");
        Send("UpgradeOption", "OnClick");
        Send("UpgradeOption", "OnClick");
        // Two tiers of Early Call use 3 of the 4 stars, which leaves "1/4" and a buff of 20.
        Assert.Equal("1/4", Text("Stars"));
        Assert.Equal("Early Call - Level 2", Text("SkillTitle"));
        Assert.Equal(20f, GlobalBuff.Instance.GetValue(GlobalUpgradeItem.EarlyCall));
        Send("UpgradeOption", "OnClick");
        // A third click leaves the saved tier at 2, and with 1 star left another skill's upgrade
        // button is disabled.
        Assert.Equal(2, PlayerPrefs.GetInt("UpgradeTier_0_1"));
        Send("T1O1", "SetAsSelectedSkill");
        Assert.False(Go("UpgradeOption").GetComponent<UIButton>().isEnabled);
        Send("ResetUpgrade", "OnClick");
        Assert.Equal("4/4", Text("Stars"));
        // Resetting refunds all 4 stars but takes diamonds from 25 to 15, and drops the buff to 0.
        Assert.Equal("15", Text("Diamonds"));
        Assert.Equal(0f, GlobalBuff.Instance.GetValue(GlobalUpgradeItem.EarlyCall));
        Assert.False(Go("UpgradePopup(Clone)").transform.Find("Selected").gameObject.activeSelf);
    }

    [Fact]
    public void EncyclopediaListsTowersEnemiesAndWeapons()
    {
        Build(("EnemyAppeared_0", 1), ("EnemyAppeared_2", 1));
        Send("WikiButton", "OnClick");
        Assert.Equal(Parameter.TowerParameter.Instance.GetTowerName(0), Text("ItemName"));
        Assert.Equal("Damage", Text("StatName0"));
        Send("Tower button 1", "OnClick");
        Assert.Equal(Parameter.TowerParameter.Instance.GetTowerName(1), Text("ItemName"));
        Assert.Equal(0.5f, Go("Tower button 0").GetComponent<UISprite>().alpha);
        Send("EnemyTab", "OnClick");
        // Only enemies 0 and 2 are marked as appeared, so the enemy list has two rows.
        Assert.Equal(2, Go("EnemyItems").transform.childCount);
        Assert.Equal("Health", Text("StatName0"));
        Assert.Equal(Parameter.EnemyParameterManager.Instance.GetEnemyName(0), Text("ItemName"));
        Assert.Equal(0.5f, Go("TowerTab").GetComponent<UISprite>().alpha);
        Send("WeaponTab", "OnClick");
        Assert.Equal(Parameter.WeaponParameter.Instance.GetWeaponName(0), Text("ItemName"));
        Assert.EndsWith("s", Text("Stat2"));
        Assert.True(Go("Background2").activeSelf);
        Assert.False(Go("WikiPopup(Clone)").transform.Find("TowerList").gameObject.activeSelf);
    }

    [Fact]
    public void EnemyListSelectsThePreviouslySelectedEnemyAgain()
    {
        Build(("EnemyAppeared_0", 1), ("EnemyAppeared_2", 1), ("EnemyAppeared_3", 1));
        Send("WikiButton", "OnClick");
        Send("EnemyTab", "OnClick");
        // Enemies 0, 2 and 3 appeared, so child index 2 is enemy 3.
        Go("EnemyItems").transform.GetChild(2).gameObject.SendMessage("OnClick");
        Send("TowerTab", "OnClick");
        Send("EnemyTab", "OnClick");
        // Enemy 3 is expected to be selected again only after the engine steps 0.02 following the
        // tab switch.
        Engine.Step(0.02f);
        Assert.Equal(Parameter.EnemyParameterManager.Instance.GetEnemyName(3), Text("ItemName"));
    }
}
