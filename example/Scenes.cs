/*
 * Starts a scene from scratch: it destroys every object, resets the time scale and fixed step,
 * rebinds the PlatformEvent hooks, builds the chosen scene and runs one 0.02 engine step.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public static class Scenes
{
    public static void Build(string name, string[] args)
    {
        // The null check skips objects already destroyed along with a parent earlier in the same
        // loop.
        foreach (var t in Object.FindObjectsOfType<Transform>(true))
            if (t != null) Object.DestroyImmediate(t.gameObject);
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;

        var pe = PlatformEvent.Instance;
        // On clears earlier listeners first, so rebuilding a scene does not stack handlers.
        void On(UnityEvent e, UnityAction action) { e.RemoveAllListeners(); e.AddListener(action); }
        void Buy(UnityEvent e, string id) => On(e, () => Store.Purchase(id));
        On(pe.restoreInAppPurchase, () => Store.Restore());
        Buy(pe.buyRemoveAds, "remove_ads");
        Buy(pe.buyAll, "buy_all");
        Buy(pe.buyWeaponGravityField, "weapon_1");
        var towers = new[] { pe.buyTower8, pe.buyTower9, pe.buyTower10, pe.buyTower11, pe.buyTower12, pe.buyTower13 };
        // Towers 8 to 13 map to the ids tower_8 through tower_13.
        for (int i = 0; i < towers.Length; i++) Buy(towers[i], "tower_" + (i + 8));
        On(pe.analyticEvent, () => Analytics.LogEvent(pe.analyticCataloryName, pe.analyticActionName, pe.analyticLabelName));

        if (name == "gameplay") GameplayScene.Build(args);
        else if (name == "worldmap") WorldMapScene.Build();
        else throw new ArgumentException("unknown scene " + name);
        Engine.Step(0.02f);
    }
}
