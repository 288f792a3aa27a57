/*
 * Fills the wiki detail panel for one tower, enemy or weapon. Init stores the type, id and image
 * scale, then sets the title, description, stat values and thumbnail sprites, each step switching
 * on the type and reading the matching parameter singleton. Stat captions are set separately by
 * ShowForTower, ShowForEnemy and ShowForWeapon, which also set the type that later Init calls
 * overwrite.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiItemContentController : MonoBehaviour
    {
        private bool isPurchased;
        private int itemId;
        private int index;
        /// <summary>
        /// Image scale as a fraction, derived in Init from a percent: 80 becomes 0.8.
        /// </summary>
        private float sizeImage = 1f;

        [SerializeField]
        private UILabel itemName;
        [SerializeField]
        private UILabel itemDescription;
        [SerializeField]
        private UISprite image;
        [SerializeField]
        private UISprite imageBg;


        [SerializeField]
        private UILabel progressName0;
        [SerializeField]
        private UILabel progressName1;
        [SerializeField]
        private UILabel progressName2;

        [SerializeField]
        private UILabel progressContent0;
        [SerializeField]
        private UILabel progressContent1;
        [SerializeField]
        private UILabel progressContent2;

        /// <summary>
        /// The first two stats are whole numbers; the third is a float so it can hold seconds.
        /// </summary>
        private int progressValue0, progressValue1;
        private float progressValue2;

        private float _price;
        private string itemKey;

        private WikiItemType wikiItemType;

        /// <summary>
        /// itemId picks the parameters and sprite names; captions are left as they are, since only
        /// ShowAbilities changes them.
        /// </summary>
        public void Init(WikiItemType wikiItemType, int itemId, int index, int sizeImage)
        {
            this.wikiItemType = wikiItemType;
            this.itemId = itemId;
            this.index = index;
            this.sizeImage = sizeImage / 100f;
            SetTittle();
            SetObjectDescription();
            SetAbilitiesValue();
            SetImageSprite();
        }

        public void ShowForTower()
        {
            wikiItemType = WikiItemType.Tower;
            ShowAbilities();

        }

        public void ShowForEnemy()
        {
            wikiItemType = WikiItemType.Enemy;
            ShowAbilities();
        }

        public void ShowForWeapon()
        {
            wikiItemType = WikiItemType.Weapon;
            ShowAbilities();
        }

        /// <summary>
        /// Enemies have two stats, so the third caption is blanked with a space; a type outside the
        /// three cases leaves all captions unchanged.
        /// </summary>
        private void ShowAbilities()
        {
            switch (wikiItemType)
            {
                case WikiItemType.Tower:
                    progressName0.text = "Damage";
                    progressName1.text = "Range";
                    progressName2.text = "Reload";
                    break;
                case WikiItemType.Enemy:
                    progressName0.text = "Health";
                    progressName1.text = "Speed";
                    progressName2.text = " ";
                    break;
                case WikiItemType.Weapon:
                    progressName0.text = "Damage";
                    progressName1.text = "Range";
                    progressName2.text = "Cooldown";
                    break;
            }
        }

        private void SetTittle()
        {
            switch (wikiItemType)
            {
                case WikiItemType.Tower:
                    itemName.text = Parameter.TowerParameter.Instance.GetTowerName(itemId);
                    break;
                case WikiItemType.Enemy:
                    itemName.text = Parameter.EnemyParameterManager.Instance.GetEnemyName(itemId);
                    break;
                case WikiItemType.Weapon:
                    itemName.text = Parameter.WeaponParameter.Instance.GetWeaponName(itemId);
                    break;
            }
        }

        private void SetObjectDescription()
        {
            switch (wikiItemType)
            {
                case WikiItemType.Tower:
                    itemDescription.text = Parameter.TowerParameter.Instance.GetTowerDescription(itemId);
                    break;
                case WikiItemType.Enemy:
                    itemDescription.text = Parameter.EnemyParameterManager.Instance.GetEnemyDescription(itemId);
                    break;
                case WikiItemType.Weapon:
                    itemDescription.text = Parameter.WeaponParameter.Instance.GetWeaponDescription(itemId);
                    break;
            }
        }

        /// <summary>
        /// Tower reload is in milliseconds and keeps its fraction: 1500 shows "1.5s". Weapon
        /// cooldown is converted to int after dividing, so 2500 shows "2s". Enemies blank the third
        /// value.
        /// </summary>
        private void SetAbilitiesValue()
        {
            switch (wikiItemType)
            {
                case WikiItemType.Tower:
                    progressValue0 = Parameter.TowerParameter.Instance.GetDamagePecent(itemId);
                    progressValue1 = Parameter.TowerParameter.Instance.GetRangePecent(itemId);
                    progressValue2 = Parameter.TowerParameter.Instance.GetReload(itemId, 0) / 1000f;
                    progressContent0.text = progressValue0.ToString();
                    progressContent1.text = progressValue1.ToString();
                    progressContent2.text = progressValue2.ToString() + "s";
                    break;
                case WikiItemType.Enemy:
                    progressValue0 = Parameter.EnemyParameterManager.Instance.GetHealthPercent(itemId);
                    progressValue1 = Parameter.EnemyParameterManager.Instance.GetSpeedPercent(itemId);
                    progressContent0.text = progressValue0.ToString();
                    progressContent1.text = progressValue1.ToString();
                    progressContent2.text = " ";
                    break;
                case WikiItemType.Weapon:
                    progressValue0 = Parameter.WeaponParameter.Instance.GetWeaponDamage(itemId);
                    progressValue1 = Parameter.WeaponParameter.Instance.GetWeaponRange(itemId);
                    progressValue2 = (int)(Parameter.WeaponParameter.Instance.GetWeaponCooldownTimeMiliSecond(itemId) / 1000f);
                    progressContent0.text = progressValue0.ToString();
                    progressContent1.text = progressValue1.ToString();
                    progressContent2.text = progressValue2.ToString() + "s";
                    break;
            }
        }

        /// <summary>
        /// Sprite names are a per-type prefix plus the id, e.g. tower 3 uses "tower_thumbnail_3",
        /// with a fixed background per type.
        /// </summary>
        private void SetImageSprite()
        {
            switch (wikiItemType)
            {
                case WikiItemType.Tower:
                    image.spriteName = "tower_thumbnail_" + itemId;
                    imageBg.spriteName = "anh_tower";
                    break;
                case WikiItemType.Enemy:
                    image.spriteName = "enemy_thumbnail_" + itemId;
                    imageBg.spriteName = "anh_enemies";
                    break;
                case WikiItemType.Weapon:
                    image.spriteName = "sw_thumbnail_" + itemId;
                    imageBg.spriteName = "anh_weapon";
                    break;
            }
        }

        /// <summary>
        /// RemoveAd reads the ad-blocking flag from Config; any other shop type asks MiddleDelivery
        /// whether tower towerId is unlocked.
        /// </summary>
        private bool CheckPurchased(int towerId, ShopItemType shopItemType)
        {
            bool isPurchased = false;

            if (shopItemType == ShopItemType.RemoveAd)
            {
                isPurchased = Middle.Config.Instance.BlockAds;
            }
            else
            {
                isPurchased = Middle.MiddleDelivery.Instance.GetUnlockTowerStatus(towerId);
            }

            return isPurchased;
        }
    }
}
