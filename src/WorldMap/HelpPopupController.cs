/*
 * Popup that adds nothing to NGUIPopupController.
 */
namespace WorldMap
{
    public class HelpPopupController : NGUIPopupController
    {
    }
}
