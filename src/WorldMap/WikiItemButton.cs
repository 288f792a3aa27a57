/*
 * Base for wiki list buttons. Init stores the list position, then runs the SetItemIndex,
 * SetImageSize, SetSprite and SetGameObjectName hooks that subclasses override. A click marks the
 * button selected through its ToggleMemberController and sends the item to the shared content
 * panel. Selected and UnSelected switch the icon between full and half opacity.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiItemButton : ButtonController, IToggle
    {
        protected float deltaTimeEffectSelectButton = 0.2f;
        protected int index;
        protected int itemIndex;
        protected int imageSizePercent;

        protected WikiItemType wikiItemType;

        [SerializeField]
        protected UISprite icon;

        private Color selectedColor = Color.white;
        private Color unSelectedColor = new Color(1, 1, 1, 0.5f);

        public virtual void Awake()
        {

        }

        public override void OnClick()
        {
            base.OnClick();
            GetComponent<ToggleMemberController>().Selected();
            ShowContent();
        }

        protected virtual void ShowContent()
        {
            WikiPopupManager.Instance.wikiItemContentController.Init(wikiItemType, itemIndex, index, imageSizePercent);
        }

        /// <summary>
        /// Order matters: subclass sprite and name hooks read itemIndex, which SetItemIndex sets
        /// first.
        /// </summary>
        public virtual void Init(int index)
        {
            this.index = index;
            SetItemIndex();
            SetImageSize();
            SetSprite();
            SetGameObjectName();
        }

        /// <summary>
        /// Used by the scroll view on opening; it shows content before selecting, the reverse of
        /// OnClick.
        /// </summary>
        public void DefaultSelected()
        {
            ShowContent();
            GetComponent<ToggleMemberController>().Selected();
        }

        /// <summary>
        /// Also records this button as its list's default selection through SetItemSelectedId.
        /// </summary>
        public void Selected()
        {
            icon.color = selectedColor;
            SetItemSelectedId();
        }

        public void UnSelected()
        {
            icon.color = unSelectedColor;
        }

        protected virtual void SetItemIndex()
        {

        }

        protected virtual void SetSprite()
        {

        }

        protected virtual void SetItemSelectedId()
        {

        }

        protected virtual void SetGameObjectName()
        {

        }

        protected virtual void SetImageSize()
        {

        }
    }
}
