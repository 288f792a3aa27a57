/*
 * Singleton holding the three wiki scroll views and the shared content panel, so item buttons
 * reach them through WikiPopupManager.Instance.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiPopupManager : SingletonMonoBehaviour<WikiPopupManager>
    {
        public WikiScrollViewTowerController wikiScrollViewTowerController;
        public WikiScrollViewEnemyController wikiScrollViewEnemyController;
        public WikiScrollViewWeaponController wikiScrollViewWeaponController;
        public WikiItemContentController wikiItemContentController;

        void Start()
        {

        }
    }
}
