/*
 * Shop popup that registers itself as Current on Awake and activates or deactivates its GameObject
 * around the base NGUIPopupController Open and Close. Closing also reloads the map level popup,
 * but only when it has been created and is open, which avoids building it as a side effect. Reload
 * forwards to the GridShopItemController singleton.
 */
using Middle;
using UnityEngine;

namespace WorldMap
{
	/*
	 * Controller handle Open,Close, Set status
	 * 
	 * */
	public class ShopPopupController : NGUIPopupController
	{
		public static ShopPopupController Current { get; set; }
	
		void Awake()
		{
			Current = this;
		}
		
		public override void Open()
		{
			base.Open();
			this.gameObject.SetActive(true);
		}
		public override void Close()
		{
			base.Close();
			// Checks isMapLevelExist first, because reading mapLevelPopupController would
			// otherwise instantiate the popup.
			ReloadForMapLevelPopup();
			this.gameObject.SetActive(false);
		}
		
        public void OpenFromMaplevelPopup()
        {
            Open();
        }

		public void OnClickCloseButton()
		{
			Close();
			SingletonMonoBehaviour<UISoundManager>.Instance.PlayClose();
		}

        
        public void Reload()
        {
            SingletonMonoBehaviour<GridShopItemController>.Instance.Reload();
        }

		private void ReloadForMapLevelPopup()
		{
			if(SingletonMonoBehaviour<UIRootController>.Instance.isMapLevelExist)
			{
				if(SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.isOpen)
				{
					SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.Reload();
				}
			}
		}
	}
}
