/*
 * Handles a world-map button that runs the base click handling, toggles the upgrade popup and then
 * raises a shop-button analytics event through PlatformEvent.
 */
using UnityEngine;

namespace WorldMap
{
	public class UpgradePopupButtonController : ButtonController
	{
		public override void OnClick ()
		{
			base.OnClick ();
			// The first click creates the upgrade popup through the lazy getter before it is
			// toggled.
			SingletonMonoBehaviour<UIRootController>.Instance.upgradePopupController.Toggle();
            Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_WMAP_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CLICK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_SHOP_BUTTON;  
            Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
			}
	}
}
