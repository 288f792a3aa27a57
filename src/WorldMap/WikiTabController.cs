/*
 * Wiki tab button: a click notifies its ToggleMemberController, and Selected and UnSelected tint
 * the tab's UISprite full white or half transparent.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiTabController : ButtonController, IToggle
    {
        private UISprite buttonImage;

        private float deltaTimeEffect = 0.2f;

        void Start()
        {
            buttonImage = GetComponent<UISprite>();
        }

        public override void OnClick()
        {
            base.OnClick();
            GetComponent<ToggleMemberController>().Selected();
        }

        [ContextMenu("Selected")]
        public virtual void Selected()
        {
            // Fetches the sprite on each call instead of using buttonImage, so it works even
            // before Start has run.
            GetComponent<UISprite>().color = Color.white;
        }

        [ContextMenu("UnSelected")]
        public virtual void UnSelected()
        {
            GetComponent<UISprite>().color = new Color(1, 1, 1, 0.5f);
        }
    }
}
