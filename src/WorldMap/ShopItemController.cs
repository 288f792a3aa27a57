/*
 * Drives one shop entry's view. Init stores the entry index, type, item id and key, works out
 * ownership from Config or MiddleDelivery, then fills the sprite, the price or "Owned" state, the
 * name and the type-specific layout. The key passed as the sprite name also looks up the name and
 * price in ShopParameter. A click raises a PlatformEvent purchase event chosen by the entry index
 * id rather than by itemId or type, so entry order must match the Item enum. Reload re-reads
 * ownership and refreshes only the price and button state.
 */
using WorldMap;
using System.Collections.Generic;
using UnityEngine;
using Parameter;
using Middle;
using System;
using TagInfo;

#pragma warning disable


// The view Shop
namespace WorldMap
{
	public class ShopItemController : MonoBehaviour
	{
		
		// View element
		[SerializeField] private UILabel itemName;
		[SerializeField] private UILabel itemDescription;
		[SerializeField] private UILabel itemPrice;
		[SerializeField] private UISprite itemImage;
		[SerializeField] private UIButton button;

		[SerializeField] private UISprite progressBar0;
		[SerializeField] private UISprite pregressBar1;
		[SerializeField] private UISprite progressBar2;

		[SerializeField] private UISprite progressPercent0;
		[SerializeField] private UISprite progressPercent1;
		[SerializeField] private UISprite progressPercent2;

		[SerializeField] private GameObject priceButton;


		// Item Status
		private bool isPurchased = false;

		// Item Data
		public int id;//Index of item in List item
		public int itemId;
		private int progress0;
		private int progress1;
		private int progress2;
		/// <summary>
		/// Holds the displayed price after SetPrice divides the stored value by 100.
		/// </summary>
		private float _price;
		private ShopItemType shopItemType;
		private string itemKey;



		//item
		private enum Item
		{
			/// <summary>
			/// OnClickBuyButton compares each value, from 0 upward, with id, so an entry at list
			/// position 3 fires the weapon purchase.
			/// </summary>
			restore,
			remove_ads,
			buy_all,
			weapon_1,
			tower_8,
			tower_9,
			tower_10,
			tower_11,
			tower_12,
			tower_13,
			

		}
	

		/// <summary>
		/// isPurchased must be set before SetFolowPurchase, which reads it to choose between
		/// "Owned" and a price.
		/// </summary>
		public void Init(int id, ShopItemType shopItemType, int itemId, string spriteName)
		{
			this.id = id;
			this.shopItemType = shopItemType;
			this.itemId = itemId;
			this.itemKey = spriteName;
	
			isPurchased = CheckPurchased(itemId, shopItemType);

			SetImageSprite(spriteName);

			SetFolowPurchase();
			SetItemName();
			SetDescription();
			SetConttent(shopItemType);
		}

		public void OnClickBuyButton()
		{
			// The buy sound plays before the switch, so an id with no matching case still plays it
			// and then does nothing else.
			SingletonMonoBehaviour<UISoundManager>.Instance.PlayBuy();

			switch(id)
			{
				case (int)Item.restore:
					Singleton<PlatformEvent>.Instance.restoreInAppPurchase.Invoke();
					break;
				case (int)Item.remove_ads:
					Singleton<PlatformEvent>.Instance.buyRemoveAds.Invoke();
					break;
				case (int)Item.buy_all:
					Singleton<PlatformEvent>.Instance.buyAll.Invoke();
					break;
				case (int)Item.weapon_1:
					Singleton<PlatformEvent>.Instance.buyWeaponGravityField.Invoke();
					break;
				case (int)Item.tower_8:
					Singleton<PlatformEvent>.Instance.buyTower8.Invoke();
					break;
				case (int)Item.tower_9:
					Singleton<PlatformEvent>.Instance.buyTower9.Invoke();
					break;
				case (int)Item.tower_10:
					Singleton<PlatformEvent>.Instance.buyTower10.Invoke();
					break;
				case (int)Item.tower_11:
					Singleton<PlatformEvent>.Instance.buyTower11.Invoke();
					break;
				case (int)Item.tower_12:
					Singleton<PlatformEvent>.Instance.buyTower12.Invoke();
					break;
				case (int)Item.tower_13:
					Singleton<PlatformEvent>.Instance.buyTower13.Invoke();
					break;


			}
		}

    /// <summary>
    /// Only ownership and the price/button state are refreshed; the name, sprite and progress bars
    /// keep their Init values.
    /// </summary>
    internal void Reload()
    {
        isPurchased = CheckPurchased(itemId, shopItemType);
		SetFolowPurchase();
    }


    // View elenment --------------------------------------------------------------
    private void SetConttent(ShopItemType shopItemType)
		{
			// Each case sets whether the stat bars and the price button are visible. Only Tower
			// shows the bars and fills them, and Restore alone hides the price button.
			switch(shopItemType)
			{
				//------------------------------------------------ SHOP ------------------------------------------------

				case ShopItemType.Restore:
					SetRestoreContent();
					break;

				case ShopItemType.RemoveAd:
					SetRemoveAdContent();
					break;

				case ShopItemType.BuyAll:
					SetBuyAllContent();
					break;
				
				//------------------------------------------------ GRID SHOP ------------------------------------------------

				case ShopItemType.Weapon:
					SetWeaponContent();
					break;
				case ShopItemType.Tower:
					SetTowerItemConttent();
					break;
			}
		}

    private void SetRestoreContent()
    {
        SetProgressBarActive(false);
		priceButton.SetActive(false);
    }

    private void SetWeaponContent()
    {
      	SetProgressBarActive(false);
		priceButton.SetActive(true);
    }

    private void SetRemoveAdContent()
    {
        SetProgressBarActive(false);
		priceButton.SetActive(true);
    }

    private void SetBuyAllContent()
    {	
		SetProgressBarActive(false);
		priceButton.SetActive(true);
    }

    private void SetUpdate1ItemsContent()
    {
       	SetProgressBarActive(false);
		priceButton.SetActive(true);
    }

    /// <summary>
    /// Only towers show the three stat bars, which SetProgress then fills.
    /// </summary>
    private void SetTowerItemConttent()
    {
		SetProgressBarActive(true);
        priceButton.SetActive(true);
		SetProgress();
    }

    private void SetItemName()
    {
        itemName.text = Parameter.ShopParameter.Instance.GetShopItem(itemKey).name;
    }

    private void SetDescription()
    {
        
    }

    private void SetProgress()
    {
        // The stats come back as integer percentages for this itemId.
        progress0 = Parameter.TowerParameter.Instance.GetDamagePecent(itemId);
        progress1 = Parameter.TowerParameter.Instance.GetRangePecent(itemId);
        progress2 = Parameter.TowerParameter.Instance.GetReloadPecent(itemId);

        // The float cast avoids integer division. A damage value of 75 becomes fillAmount 0.75,
        // whereas 75 / 100 in integers would give 0.
        progressPercent0.fillAmount = (float)progress0 / 100;
        progressPercent1.fillAmount = (float)progress1 / 100;
        progressPercent2.fillAmount = (float)progress2 / 100;
    }

    private void SetImageSprite(string sprite)
    {
        itemImage.spriteName = sprite;
        SetNativeSizeUIPrite(itemImage);
    }

    /// <summary>
    /// Divides the stored price by 100, so a stored 199 is shown as "$1.99".
    /// </summary>
    private void SetPrice()
    {
        _price = ShopParameter.Instance.GetShopItem(itemKey).price;
        _price = _price / 100;
        itemPrice.text = "$" + _price.ToString();

    }

	/// <summary>
	/// Owned items show "Owned" and disable both the serialized button and any UIButton on this
	/// object. Unowned items re-enable both and restore the price text.
	/// </summary>
	private void SetFolowPurchase()
	{
		if (isPurchased)
		{
			itemPrice.text = "Owned";
			button.enabled = false;
			this.GetComponent<UIButton>().enabled = false;
		}
		else
		{
			button.enabled = true;
			this.GetComponent<UIButton>().enabled = true;
			SetPrice();
		}
	}

	// Privite function ------------------------------------------

	private bool CheckPurchased(int itemId, ShopItemType shopItemType)
	{
		// Types without a case stay unowned (false).
		bool isPurchased = false;
		switch(shopItemType)
		{
			case ShopItemType.RemoveAd:
				isPurchased = Config.Instance.BlockAds;
			break;
			
			case ShopItemType.Restore:
				isPurchased = Config.Instance.Restore;
			break;

			case ShopItemType.BuyAll:
				isPurchased = Config.Instance.BuyAll;
			break;

			case ShopItemType.Weapon:
				isPurchased = MiddleDelivery.Instance.GetUnlockWeaponStatus(itemId);
				break;

			case ShopItemType.Tower:
				isPurchased = MiddleDelivery.Instance.GetUnlockTowerStatus(itemId);
				break;
		}
		return isPurchased;
	}

	/// <summary>
	/// Sizes the sprite to its pixel dimensions in the atlas, looked up by the sprite's current
	/// name.
	/// </summary>
	private void SetNativeSizeUIPrite(UISprite sprite)
	{
		var atlas = sprite.atlas;
		var width = atlas.GetSprite(sprite.spriteName).width;
		var height = atlas.GetSprite(sprite.spriteName).height;

		sprite.SetDimensions(width, height);
	}

	/// <summary>
	/// The three bar objects are always shown or hidden together.
	/// </summary>
	private void SetProgressBarActive(bool active)
	{
		progressBar0.gameObject.SetActive(active);
		pregressBar1.gameObject.SetActive(active);
		progressBar2.gameObject.SetActive(active);
	}
}
}
