/*
 * On opening, runs the base and BasicOpen steps, then labels the popup with
 * Config.Instance.currentMapLevelSelected.
 */
using Middle;
using UnityEngine;

namespace WorldMap
{
    public class MapLevelPopupController : NGUIPopupController
    {
        [SerializeField] private UILabel mapLabel;

        public override void Open()
        {
            base.Open();
            BasicOpen();
            // The label is set at open time only; a later change to the selection shows only after
            // Reload is called again.
            Reload();
        }

        public override void Close()
        {
            base.Close();
            BasicClose();
        }

        public void Reload()
        {
            mapLabel.text = "Map " + Config.Instance.currentMapLevelSelected;
        }
    }
}
