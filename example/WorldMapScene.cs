/*
 * Builds the world map screen from UI components. The root stays inactive while maps, menu,
 * marker, popups and shop are wired, and is switched on last, so its components first activate
 * with every field set. C adds a component and fills fields from name/value pairs, L and S make
 * labels and sprites, Button binds click methods on a popup, and Popup makes an inactive template
 * under Prefabs. Build fills UIRootController by name and leaves the upgrade, wiki and shop popups
 * to their own builders.
 */
using System.Collections.Generic;
using Parameter;
using UnityEngine;
using WorldMap;
using static SceneKit;

public static class WorldMapScene
{
    /// <summary>
    /// fields alternates name and value, so its length must be even; an odd count makes Set read
    /// past the end and throw.
    /// </summary>
    static T C<T>(GameObject go, params object[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        Set(c, fields);
        return c;
    }

    /// <summary>
    /// A label whose text field is set at creation; by default it is empty and sits at the parent's
    /// origin.
    /// </summary>
    static UILabel L(string name, GameObject parent, string text = "", float x = 0, float y = 0) =>
        C<UILabel>(Obj(name, parent, x, y), "text", text);

    static UISprite S(string name, GameObject parent, string sprite, float x = 0, float y = 0) =>
        C<UISprite>(Obj(name, parent, x, y), "spriteName", sprite);

    /// <summary>
    /// Each method name becomes an EventDelegate on the target's NGUIPopupController, added to
    /// onClick in the given order.
    /// </summary>
    static UIButton Button(GameObject go, GameObject target, params string[] methods)
    {
        var button = go.AddComponent<UIButton>();
        foreach (var method in methods) button.onClick.Add(new EventDelegate(target.GetComponent<NGUIPopupController>(), method));
        return button;
    }

    /// <summary>
    /// The object is deactivated before T is added, so T is not woken; the template also sits under
    /// the inactive Prefabs.
    /// </summary>
    static GameObject Popup<T>(string name) where T : Component
    {
        var go = Obj(name, Prefabs);
        go.SetActive(false);
        go.AddComponent<T>();
        return go;
    }

    public static void Build()
    {
        var root = Obj("UIRoot");
        // Stays inactive until the last line of Build, so nothing under it activates half-wired.
        root.SetActive(false);
        var ui = root.AddComponent<UIRootController>();
        var sound = Obj("UISound");
        C<UISoundManager>(sound, "click", C<AudioSource>(Obj("Click", sound)), "buy", C<AudioSource>(Obj("Buy", sound)), "close", C<AudioSource>(Obj("Close", sound)));
        C<CanvasController>(Obj("Canvas"));

        // Five map buttons along a rising line: x = -400 + 200i and y = -100 + 50i, so Map4 sits
        // at (400, 100).
        for (int i = 0; i < 5; i++)
        {
            var b = Obj("Map" + i, root, -400 + 200 * i, -100 + 50 * i);
            // Each button gets its sprite, a label 40 below and a pin 40 above, and joins
            // listMapButton in map order 0 to 4.
            ui.listMapButton.Add(C<MapButtonController>(b, "sprite", b.AddComponent<UISprite>(), "label", L("Map" + i + "Label", b, "", 0, -40),
                "mapId", i, "parentAnchor", Obj("Pin" + i, b, 0, 40)));
        }
        var marker = Obj("Marker", root);
        C<UISprite>(marker, "spriteName", "marker");
        C<TweenAlpha>(marker).enabled = false;
        var menu = Obj("MainMenu", root);
        menu.AddComponent<MainMenuController>();
        C<UpgradePopupButtonController>(Obj("UpgradeButton", menu, 560, -300));
        C<WikiButtonController>(Obj("WikiButton", menu, 440, -300));
        var warning = L("WarningMap", root, "Finish the previous map first").gameObject;
        warning.SetActive(false);
        var mapLevel = Popup<MapLevelPopupController>("MapLevelPopup");
        Set(mapLevel.GetComponent<MapLevelPopupController>(), "mapLabel", L("MapLevelLabel", mapLevel));
        var tutorial = Popup<UpgradeTutorialPopupController>("UpgradeTutorial");
        L("TutorialText", tutorial, "Spend stars to upgrade, tier by tier");
        // All remaining UIRootController fields are set in one call as name/value pairs; a
        // misspelt name throws MissingFieldException from SceneKit.Set.
        Set(ui, "upgrade", UpgradePopup(), "wiki", WikiPopup(), "maplevel", mapLevel, "selectedMap", marker,
            "settingPopup", Popup<SettingPopupController>("SettingPopup"), "askRatePopup", Popup<AskRatePopupController>("AskRatePopup"),
            "viewMap", Obj("ViewMap", root), "warningMap", warning, "mainMenu", menu, "upgradeTutorial", tutorial,
            "helpPopup", Popup<HelpPopupController>("HelpPopup"), "panelMission", Popup<MissionPopupController>("MissionPopup"),
            "leftBottomAnchor", Obj("LeftBottom", root, -640, -360), "rightTopAnchor", Obj("RightTop", root, 640, 360));
        // The shop is built before the root is activated.
        ShopPopup(root);
        root.SetActive(true);
    }

    /// <summary>
    /// Because this class declares Set, unqualified Set calls in this class resolve here instead of
    /// SceneKit.Set, so each pair is passed on by full name.
    /// </summary>
    static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2) SceneKit.Set(target, (string)fields[i], fields[i + 1]);
    }

    static void ShopPopup(GameObject root)
    {
        var atlas = C<UIAtlas>(Obj("ShopAtlas", Prefabs));
        // One atlas entry per shop item, named by its key: tower items are 96 wide, others 128,
        // and all are 96 high.
        foreach (var item in ShopParameter.Instance.GetShopItems())
            atlas.spriteList.Add(new UISpriteData { name = item.key, width = item.type == ShopItemType.Tower ? 96 : 128, height = 96 });
        // Row is the template handed to GridShopItemController; PriceButton sits 300 px right of
        // the row.
        var row = Obj("Row", Prefabs);
        var price = Obj("PriceButton", row, 300);
        var bars = new List<object>();
        // Three bars at y 20, 0 and -20, each with a fill child; bars holds bar/fill pairs, so
        // bars[2i] is bar i and bars[2i + 1] is its fill.
        for (int i = 0; i < 3; i++)
        {
            var bar = S("Bar" + i, row, "bar_bg", 100, 20 - 20 * i);
            bars.Add(bar);
            bars.Add(S("Fill" + i, bar.gameObject, "bar_fill"));
        }
        C<UIButton>(row);
        // SceneKit.Set matches field names exactly, so each string here must equal the name
        // declared on ShopItemController.
        C<ShopItemController>(row, "itemName", L("Name", row, "", 0, 30), "itemDescription", L("Desc", row), "itemPrice", L("Price", price),
            "itemImage", C<UISprite>(Obj("Icon", row, -300), "atlas", atlas), "button", C<UIButton>(price), "priceButton", price,
            "progressBar0", bars[0], "progressPercent0", bars[1], "pregressBar1", bars[2], "progressPercent1", bars[3],
            "progressBar2", bars[4], "progressPercent2", bars[5]);
        var shop = Obj("ShopPopup", root);
        shop.SetActive(false);
        shop.AddComponent<ShopPopupController>();
        C<GridShopItemController>(shop, "rowPrefab", row.GetComponent<ShopItemController>(), "grid", Obj("Grid", shop, 0, 300).transform);
        Button(Obj("ShopClose", shop, 600, 330), shop, "OnClickCloseButton");
    }

    static GameObject UpgradePopup()
    {
        var go = Popup<UpgradePopupController>("UpgradePopup");
        var selected = Obj("Selected", go, 300);
        selected.SetActive(false);
        var icon = S("SelectedIcon", selected, "");
        var tiers = new List<TierController>();
        // One tier per GlobalUpgradeParameter tier, 160 px apart starting at y 240: tier 2 sits at
        // y -80.
        for (int t = 0; t < GlobalUpgradeParameter.Instance.GetTierCount(); t++)
        {
            var tier = Obj("Tier" + t, go, -300, 240 - 160 * t);
            var options = new List<object>();
            // Two options per tier at x -60 and 60 (120o - 180), each with three marks below it at
            // x -20, 0 and 20.
            for (int o = 1; o <= 2; o++)
            {
                var n = "T" + t + "O" + o;
                var opt = Obj(n, tier, 120 * o - 180);
                var marks = new GameObject[3];
                for (int m = 0; m < 3; m++) marks[m] = S(n + "M" + m, opt, "level_mark", 20 * m - 20, -50).gameObject;
                // options alternates name and value ("option1", controller, "option2",
                // controller), so it can go straight to C as pairs.
                options.Add("option" + o);
                options.Add(C<TierOptionController>(opt, "levelMark1", marks[0], "levelMark2", marks[1], "levelMark3", marks[2],
                    "icon", C<UISprite>(Obj(n + "Icon", opt), "spriteName", "upgrade_" + t + "_" + o),
                    "sprite", C<UISprite>(opt, "spriteName", "option_normal"), "button", C<UIButton>(opt),
                    "normalSpriteName", "option_normal", "selectedSpriteName", "option_selected",
                    "normalSpriteSize", new Vector2(100, 100), "selectedSpriteSize", new Vector2(110, 110)));
            }
            // Each tier's maxLevel is 12, and its total label sits 100 px left of the tier.
            options.AddRange(new object[] { "totalLevelLabel", L("T" + t + "Total", tier, "", -100), "maxLevel", 12 });
            tiers.Add(C<TierController>(tier, options.ToArray()));
        }
        // resetCost 10 matches the ResetCost label's starting text. The upgrade and reset buttons
        // each call their action and then RefreshUi on the popup's controller.
        Set(go.GetComponent<UpgradePopupController>(), "resetCost", 10, "tierControllers", tiers,
            "starsLabel", L("Stars", go, "", 0, 330), "diamondsLabel", L("Diamonds", go, "", 200, 330),
            "selectedRegionWrapper", selected, "notSelectedObject", L("NotSelected", go, "Choose an upgrade", 300).gameObject,
            "selectedSkillTitle", L("SkillTitle", selected, "", 0, 100), "selectedSkillDescription", L("SkillText", selected, "", 0, 60),
            "selectedSkillIcon", icon, "selectedSkillLevel1", Obj("SkillLv1", selected), "selectedSkillLevel2", Obj("SkillLv2", selected),
            "selectedSkillLevel3", Obj("SkillLv3", selected),
            "upgradeButton", Button(Obj("UpgradeOption", go, 300, -200), go, "UpgradeCurrentOption", "RefreshUi"),
            "upgradeCostLabel", L("UpgradeCost", go, "", 300, -230),
            "resetButton", Button(Obj("ResetUpgrade", go, 300, -300), go, "ResetUpgrade", "RefreshUi"),
            "resetCostLabel", L("ResetCost", go, "10", 300, -330));
        // The help button calls ShowInstruction on the same popup.
        Button(Obj("UpgradeHelp", go, 500, 330), go, "ShowInstruction");
        return go;
    }

    static GameObject WikiPopup()
    {
        var go = Popup<WikiPopupController>("WikiPopup");
        var tabs = Obj("Tabs", go, 0, 300);
        tabs.AddComponent<ToggleGroupController>();
        var names = new[] { "Tower", "Enemy", "Weapon" };
        // TowerTab is made before the loop so WikiPopupController can get its toggle at the end;
        // the loop reuses it when i is 0.
        var towerTab = Obj("TowerTab", tabs);
        var lists = new object[6];
        var backgrounds = Obj("Backgrounds", go);
        var bgs = new List<GameObject>();
        // One pass per category (Tower, Enemy, Weapon): a tab at x 150i, a list at x -300, and one
        // item whose button and scroll view types are chosen by i.
        for (int i = 0; i < 3; i++)
        {
            var tab = i == 0 ? towerTab : Obj(names[i] + "Tab", tabs, 150 * i);
            C<UISprite>(tab, "spriteName", "tab_" + i);
            tab.AddComponent<WikiTabController>();
            Button(tab, go, new[] { "OpenTowers", "OpenEnemies", "OpenWeapons" }[i]);
            tab.AddComponent<ToggleMemberController>();
            var list = Obj(names[i] + "List", go, -300);
            // Only the enemy list gets a UIScrollView.
            if (i == 1) list.AddComponent<UIScrollView>();
            var items = Obj(names[i] + "Items", list);
            items.AddComponent<ToggleGroupController>();
            var item = Obj(names[i] + "Item", items);
            var icon = item.AddComponent<UISprite>();
            WikiItemButton button = i == 0 ? item.AddComponent<WikiTowerButtonController>() : i == 1 ? item.AddComponent<WikiEnemyButtonController>() : item.AddComponent<WikiWeaponButtonController>();
            Set(button, "icon", icon);
            item.AddComponent<ToggleMemberController>();
            WikiScrollView view = i == 0 ? list.AddComponent<WikiScrollViewTowerController>() : i == 1 ? list.AddComponent<WikiScrollViewEnemyController>() : list.AddComponent<WikiScrollViewWeaponController>();
            // The three for flags mark which category this view serves; exactly one of them is
            // true.
            Set(view, "item0", button, "contend", items, "forTower", i == 0, "forEnemy", i == 1, "forWeapon", i == 2);
            // lists collects name/value pairs such as "wikiScrollViewTowerController" and its
            // view, for WikiPopupManager.
            lists[2 * i] = "wikiScrollView" + names[i] + "Controller";
            lists[2 * i + 1] = view;
            bgs.Add(S("Background" + i, backgrounds, "wiki_bg_" + i).gameObject);
        }
        var content = Obj("Content", go, 300);
        var fields = new List<object> { "itemName", L("ItemName", content, "", 0, 200), "itemDescription", L("ItemText", content, "", 0, 150),
            "image", S("Thumbnail", content, "", 0, 50), "imageBg", S("ThumbnailBg", content, "", 0, 50) };
        for (int i = 0; i < 3; i++)
            fields.AddRange(new object[] { "progressName" + i, L("StatName" + i, content, "", -100, -50 * i - 50), "progressContent" + i, L("Stat" + i, content, "", 100, -50 * i - 50) });
        var manager = C<WikiPopupManager>(go, lists);
        manager.wikiItemContentController = C<WikiItemContentController>(content, fields.ToArray());
        // listBG holds Background0 to Background2 in tab order.
        C<WikiBackgroundController>(backgrounds).listBG = bgs;
        // background reads back the WikiBackgroundController added just above.
        Set(go.GetComponent<WikiPopupController>(), "manager", manager, "background", backgrounds.GetComponent<WikiBackgroundController>(),
            "towerTab", towerTab.GetComponent<ToggleMemberController>());
        return go;
    }
}
