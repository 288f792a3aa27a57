/*
 * Weapon wiki list, with one item for each WeaponParameter row.
 */
namespace WorldMap
{
    public class WikiScrollViewWeaponController : WikiScrollView
    {
        protected override int GetItemsCount()
        {
            return Parameter.WeaponParameter.Instance.GetWeaponCount();
        }
    }
}
