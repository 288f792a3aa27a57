/*
 * Base list for a wiki tab. On the first Enable it builds buttons by cloning item0: tower and
 * weapon lists pass positions 0 to count minus 1, while other lists pass ids from GetListItemsIds.
 * It then schedules selection of the button at itemSelectedId. Subclasses supply the count and
 * ids, and buttons write itemSelectedId back when selected.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WorldMap
{
    public class WikiScrollView : MonoBehaviour
    {
        /// <summary>
        /// Position in itemButtons selected when the list opens; Init resets it to 0.
        /// </summary>
        public int itemSelectedId;

        protected List<WikiItemButton> itemButtons = new List<WikiItemButton>();

        [SerializeField]
        protected WikiItemButton item0;

        [SerializeField]
        protected GameObject contend;

        private int itemsCount;

        private bool isGenerateItems;

        public bool forTower = false;
        public bool forEnemy = false;
        public bool forWeapon = false;

        public virtual void Init()
        {
            itemSelectedId = 0;
            contend.transform.position = Vector3.zero;
        }

        [ContextMenu("GenerateItemsButton")]
        public void GenerateItemsButton()
        {
            // item0 is the scene template and always becomes entry 0, even when the count is 0.
            item0.Init(0);
            itemButtons.Add(item0);

            itemsCount = GetItemsCount();

            for (int i = 1; i < itemsCount; i++)
            {
                GameObject itemButtonClone = Instantiate(item0.gameObject);

                // Assigning parent keeps the world transform, so local scale is copied back from
                // item0 afterwards.
                itemButtonClone.transform.parent = item0.transform.parent;
                itemButtonClone.transform.localScale = item0.transform.localScale;
                WikiItemButton wikiItemButton = itemButtonClone.GetComponent<WikiItemButton>();

                wikiItemButton.Init(i);
                itemButtons.Add(wikiItemButton);
                // Clones start unselected with a half-transparent icon; item0 keeps its look.
                wikiItemButton.UnSelected();
            }

            contend.GetComponent<ToggleGroupController>().AddMember();
            isGenerateItems = true;
        }

        public void GenerateItemsButtonFromIds()
        {
            List<int> itemIds = GetListItemsIds();
            item0.Init(0);
            itemButtons.Add(item0);

            itemsCount = GetItemsCount();

            for (int i = 1; i < itemsCount; i++)
            {
                GameObject itemButtonClone = Instantiate(item0.gameObject);

                itemButtonClone.transform.parent = item0.transform.parent;
                itemButtonClone.transform.localScale = item0.transform.localScale;
                WikiItemButton wikiItemButton = itemButtonClone.GetComponent<WikiItemButton>();

                // Clone i receives the id at list position i, so the id list needs at least
                // itemsCount entries.
                wikiItemButton.Init(itemIds[i]);
                itemButtons.Add(wikiItemButton);
                wikiItemButton.UnSelected();
            }

            contend.GetComponent<ToggleGroupController>().AddMember();
            isGenerateItems = true;
        }

        public virtual void Enable()
        {
            // Buttons are generated only once; later Enable calls reuse them.
            if (!isGenerateItems)
            {
                if (forTower || forWeapon)
                {
                    GenerateItemsButton();
                }
                else
                {
                    GenerateItemsButtonFromIds();
                }

            }
            gameObject.SetActive(true);
            // Invoke defers the default selection by Time.deltaTime seconds, so it runs after this
            // activation rather than during it.
            Invoke("SelectedDefault", Time.deltaTime);
        }

        private void SelectedDefault()
        {
            // Throws if itemSelectedId is not a valid index into itemButtons.
            itemButtons[itemSelectedId].DefaultSelected();
        }

        public virtual void Disable()
        {
            gameObject.SetActive(false);
        }

        protected virtual int GetItemsCount()
        {
            return 0;
        }

        protected virtual List<int> GetListItemsIds()
        {
            List<int> itemIds = new List<int>();
            return itemIds;
        }
    }
}
