/*
 * Button that, after base click handling, opens the wiki popup held by UIRootController.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiButtonController : ButtonController
    {
        public override void OnClick()
        {
            base.OnClick();
            UIRootController.Instance.wikiPopupController.Open();
        }
    }
}
