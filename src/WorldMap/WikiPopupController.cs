/*
 * Wiki popup with three tabs: towers, enemies and weapons. Each tab pairs one scroll list from
 * WikiPopupManager with a matching mode of the content controller. Show enables exactly one list
 * by index and gives the background the same index. Every opening resets the popup to the tower
 * tab, both in content and in toggle state.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiPopupController : NGUIPopupController
    {
        [SerializeField] private WikiPopupManager manager;
        [SerializeField] private WikiBackgroundController background;
        [SerializeField] private ToggleMemberController towerTab;

        public override void Open()
        {
            base.Open();
            BasicOpen();
            OpenTowers();
            // Marks the tower toggle as selected and, through its group, unselects the other tabs'
            // toggles.
            towerTab.Selected();
        }

        public override void Close()
        {
            base.Close();
            BasicClose();
        }

        public void OpenTowers()
        {
            Show(0);
            manager.wikiItemContentController.ShowForTower();
        }

        public void OpenEnemies()
        {
            Show(1);
            manager.wikiItemContentController.ShowForEnemy();
        }

        public void OpenWeapons()
        {
            Show(2);
            manager.wikiItemContentController.ShowForWeapon();
        }

        private void Show(int index)
        {
            // The array order sets what each index means: 0 is towers, 1 is enemies and 2 is
            // weapons. An index outside 0 to 2 disables all three lists.
            WikiScrollView[] lists = { manager.wikiScrollViewTowerController, manager.wikiScrollViewEnemyController, manager.wikiScrollViewWeaponController };
            for (int i = 0; i < lists.Length; i++)
            {
                if (i == index)
                    lists[i].Enable();
                else
                    lists[i].Disable();
            }
            background.SetupBackground(index);
        }
    }
}
