/*
 * At Start, builds one ShopItemController row under grid for each ShopParameter entry, in table
 * order. It keeps the rows so that Reload can refresh them all together.
 */
using System.Collections.Generic;
using Parameter;
using TagInfo;
using UnityEngine;

namespace WorldMap
{
    public class GridShopItemController : SingletonMonoBehaviour<GridShopItemController>
    {
        [SerializeField] private ShopItemController rowPrefab;
        [SerializeField] private Transform grid;
        private List<ShopItemController> rows = new List<ShopItemController>();

        void Start()
        {
            List<ShopItem> items = ShopParameter.Instance.GetShopItems();
            for (int i = 0; i < items.Count; i++)
            {
                ShopItemController row = Instantiate(rowPrefab, grid);
                row.name = items[i].key;
                // Rows stack 100 units apart downward in local space, so the third entry (i = 2)
                // sits at y = -200.
                row.transform.localPosition = new Vector3(0, -100 * i, 0);
                // Each row gets its list index plus the entry's type, item id and key, and the key
                // also names the row's GameObject.
                row.Init(i, items[i].type, items[i].itemId, items[i].key);
                rows.Add(row);
            }
        }

        public void Reload()
        {
            foreach (ShopItemController row in rows)
                row.Reload();
        }
    }
}
