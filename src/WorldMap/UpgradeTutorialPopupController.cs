/*
 * Upgrade tutorial popup that activates its own game object after base Open and deactivates it
 * after base Close.
 */
using UnityEngine;

namespace WorldMap
{
    public class UpgradeTutorialPopupController : NGUIPopupController
    {
        public override void Open()
        {
            base.Open();
            gameObject.SetActive(true);
        }

        public override void Close()
        {
            base.Close();
            gameObject.SetActive(false);
        }
    }
}
