using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Enemy list button; index and itemIndex hold the same value, which selects the icon and size
    /// percent.
    /// </summary>
    public class WikiEnemyButtonController : WikiItemButton
    {
        public override void Awake()
        {
            base.Awake();
            wikiItemType = WikiItemType.Enemy;
        }

        protected override void SetItemIndex()
        {
            base.SetItemIndex();
            itemIndex = index;
        }

        protected override void SetSprite()
        {
            base.SetSprite();
            icon.spriteName = "enemy_icon_" + itemIndex;
        }

        protected override void SetItemSelectedId()
        {
            base.SetItemSelectedId();
            // The button's place in the list is recorded as the enemy list's selected id for the
            // next default selection; its index is the enemy id, which skips unseen enemies.
            WikiPopupManager.Instance.wikiScrollViewEnemyController.itemSelectedId = System.Array.IndexOf(transform.parent.GetComponentsInChildren<WikiEnemyButtonController>(true), this);
        }

        protected override void SetImageSize()
        {
            base.SetImageSize();
            // Enemies take their image size percent from their parameters.
            imageSizePercent = Parameter.EnemyParameterManager.Instance.GetSizePercent(itemIndex);
        }
    }
}
