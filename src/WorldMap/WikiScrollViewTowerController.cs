/*
 * Tower wiki list, with one item for each TowerInfo row.
 */
namespace WorldMap
{
    public class WikiScrollViewTowerController : WikiScrollView
    {
        protected override int GetItemsCount()
        {
            return Parameter.TowerParameter.Instance.GetTowerCount();
        }
    }
}
