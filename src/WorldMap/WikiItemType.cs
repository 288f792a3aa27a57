/*
 * Wiki categories, in the same order as the 0, 1 and 2 indexes WikiPopupController.Show uses.
 */
namespace WorldMap
{
    public enum WikiItemType
    {
        Tower,
        Enemy,
        Weapon
    }
}
