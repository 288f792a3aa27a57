/*
 * Tower entry in the wiki list: its list position is the tower id, giving icon "tower_icon_<id>",
 * object name "Tower button <id>" and a content image at 100 percent.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiTowerButtonController : WikiItemButton
    {
        public override void Awake()
        {
            base.Awake();
            wikiItemType = WikiItemType.Tower;
        }

        protected override void SetItemIndex()
        {
            base.SetItemIndex();
            itemIndex = index;
        }

        protected override void SetSprite()
        {
            base.SetSprite();
            icon.spriteName = "tower_icon_" + itemIndex;
        }

        protected override void SetItemSelectedId()
        {
            base.SetItemSelectedId();
            // Stores this position as the tower list's itemSelectedId, which WikiScrollView uses
            // to select it on the next Enable.
            WikiPopupManager.Instance.wikiScrollViewTowerController.itemSelectedId = index;
        }

        protected override void SetImageSize()
        {
            base.SetImageSize();
            imageSizePercent = 100;
        }

        protected override void SetGameObjectName()
        {
            base.SetGameObjectName();
            gameObject.name = "Tower button " + itemIndex.ToString();
        }
    }
}
