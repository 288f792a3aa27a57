/*
 * Weapon entry in the wiki list: its list position serves as the weapon id and picks the icon
 * "weapon_icon_<id>".
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiWeaponButtonController : WikiItemButton
    {
        public override void Awake()
        {
            base.Awake();
            wikiItemType = WikiItemType.Weapon;
        }

        protected override void SetItemIndex()
        {
            base.SetItemIndex();
            itemIndex = index;
        }

        protected override void SetSprite()
        {
            base.SetSprite();
            icon.spriteName = "weapon_icon_" + itemIndex;
        }

        protected override void SetItemSelectedId()
        {
            base.SetItemSelectedId();
            // Stores this position as the weapon list's default selection for the next Enable.
            WikiPopupManager.Instance.wikiScrollViewWeaponController.itemSelectedId = index;
        }
    }
}
