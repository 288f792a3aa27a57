/*
 * Enemy tab list that shows only enemies that have appeared, filtering EnemyParameterManager's
 * full id list, and allows scrolling only when at least 9 enemies are listed.
 */
using System.Collections.Generic;
using UnityEngine;
using Parameter;
using UnityEngine.UI;

namespace WorldMap
{
    public class WikiScrollViewEnemyController : WikiScrollView
    {
        UIScrollView uIScrollView;

        void Awake()
        {
            uIScrollView = GetComponent<UIScrollView>();
        }

        void OnEnable()
        {
            // With 8 visible enemies scrolling is turned off; with 9 it is on.
            if (GetItemsCount() >= 9)
            {
                uIScrollView.enabled = true;
            }
            else
            {
                uIScrollView.enabled = false;
            }
        }

        protected override int GetItemsCount()
        {
            List<int> itemIds = EnemyParameterManager.Instance.GetAllEnemyIds();

            // Walking backward keeps RemoveAt from shifting entries that have not been checked
            // yet; GetListItemsIds below applies the same filter.
            for (int id = itemIds.Count - 1; id >= 0; id--)
            {
                if (!Middle.UnlockedEnemies.EnemyAppeared(id))
                {
                    itemIds.RemoveAt(id);
                }
            }
            return itemIds.Count;
        }

        protected override List<int> GetListItemsIds()
        {
            List<int> itemIds = EnemyParameterManager.Instance.GetAllEnemyIds();

            for (int id = itemIds.Count - 1; id >= 0; id--)
            {
                if (!Middle.UnlockedEnemies.EnemyAppeared(id))
                {
                    itemIds.RemoveAt(id);
                }
            }
            return itemIds;
        }
    }
}
