/*
 * Popup that adds nothing to NGUIPopupController.
 */
namespace WorldMap
{
    public class SettingPopupController : NGUIPopupController
    {
    }
}
