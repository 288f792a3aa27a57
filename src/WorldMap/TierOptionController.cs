/*
 * Controls one selectable option within an upgrade tier. Initialize stores the popup, tier id,
 * upgrade status and option number, then RefreshUI reads this option's level, shows up to three
 * level marks, updates the parent TierController's total label, and tints the sprite white or gray
 * by upgradability. SetAsSelectedSkill reports the option to UpgradePopupController and swaps in
 * the selected sprite, and SetVisualNormal restores the normal one. Awake replaces the serialized
 * sprite and button with the components on this object.
 */
using UnityEngine;
using Middle;
using TagInfo;

namespace WorldMap
{
	public class TierOptionController : MonoBehaviour {

		public int Option {
			get {
				return option;
			}
			private set {
				option = value;
			}
		}
		public TierUpgradeStatus Tier {
			get {
				return tier;
			}
			set {
				tier = value;
			}
		}
		public UISprite Icon {
			get {
				return icon;
			}
			private set {
				icon = value;
			}
		}

		[SerializeField] GameObject levelMark1;
		[SerializeField] GameObject levelMark2;
		[SerializeField] GameObject levelMark3;
		[SerializeField] UISprite icon;

		[Header("Sprite state")]
		[SerializeField] UISprite sprite;
		[SerializeField] UIButton button;

		[SerializeField] string normalSpriteName = string.Empty;
		[SerializeField] string selectedSpriteName = string.Empty;
		[SerializeField] Vector2 normalSpriteSize;
		[SerializeField] Vector2 selectedSpriteSize;

		UpgradePopupController upgradePopupController;
		TierController tierController;

		Color selectableColor = new Color (255, 255, 255);
		Color unselectableColor = new Color (100, 100, 100);

		int tierId;
		private TierUpgradeStatus tier;
		int option;
		/// <summary>
		/// Set from the tier status in RefreshUI; TierController.TotalLevel reads it from both
		/// sibling options.
		/// </summary>
		[HideInInspector] public int level = 0;

		public void Initialize(UpgradePopupController upgradePopupController,int tierId, TierUpgradeStatus tier, int option)
		{
			this.upgradePopupController = upgradePopupController;
			this.tierId = tierId;
			this.tier = tier;
			this.option = option;
			RefreshUI ();
		}

		public void SetAsSelectedSkill()
		{
			// The popup is informed first, and only then is this option's selected look applied.
			upgradePopupController.SetSelectedSkill (this,tierId,tier,option);
			SetVisualSelected ();
			SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick ();
		}
		public void RefreshUI()
		{
			// Option 1 reads Option1Level, and any other option number reads Option2Level.
			var levelTier = option == 1 ? tier.Option1Level : tier.Option2Level;

			level = levelTier;

			// Runs after level is updated, so the parent total includes this option's new level
			// alongside the sibling's last stored level.
			this.GetComponentInParent<TierController> ().SetLabelTotalLevel ();
			// The marks are cumulative: level 2 lights marks 1 and 2, and any level of 3 or more
			// lights all three.
			levelMark1.SetActive (levelTier >= 1);
			levelMark2.SetActive (levelTier >= 2);
			levelMark3.SetActive (levelTier >= 3);

			if (isUpgradable (tierId, Option, tier)) {
				SetVisualSelectable ();
			} else {
				SetVisualUnSelectable ();
			}
		}

		private bool isUpgradable (int selectedTierId, int selectedOption, TierUpgradeStatus tierUpgradeStatus)
		{
			// If either option in the tier already has a level, the option counts as upgradable
			// without the popup checks. For example, levels 1 and 0 sum to 1, which is above 0.
			if ((tierUpgradeStatus.Option1Level + tierUpgradeStatus.Option2Level) > 0) {
				return true;
			}
			// For an untouched tier, both the tier-availability check and the purchasability check
			// must pass.
			return upgradePopupController.IsTierUpgradable (selectedTierId, selectedOption)
			&& upgradePopupController.IsPurchasable (tierUpgradeStatus, selectedOption);
		}

		public void SetVisualNormal()
		{
			sprite.spriteName = normalSpriteName;
			// The serialized sizes are truncated to whole pixels.
			sprite.SetDimensions ((int) normalSpriteSize.x, (int) normalSpriteSize.y);
			button.normalSprite = normalSpriteName;
		}

		public void SetVisualSelected()
		{
			sprite.spriteName = selectedSpriteName;
			sprite.SetDimensions ((int) selectedSpriteSize.x, (int) selectedSpriteSize.y);
			button.normalSprite = selectedSpriteName;
		}

		public void Awake()
		{
			// Overwrites any inspector-assigned button and sprite with the components on this same
			// object.
			button = GetComponent<UIButton> ();
			sprite = GetComponent<UISprite> ();
			tierController = GetComponentInParent<TierController> ();
		}

		public void SetVisualSelectable () {
			sprite.color = Color.white;
		}

		public void SetVisualUnSelectable () {
			sprite.color = Color.gray;
		}
	}
}
