/*
 * Reads the ShopParameter table into a list of shop items, in table order, on first singleton
 * access, and finds entries by key.
 */
using System;
using System.Collections.Generic;
using TagInfo;
using WorldMap;

namespace Parameter
{
	public class ShopParameter : Singleton<ShopParameter>
	{
		private readonly List<ShopItem> items = new List<ShopItem>();

		public ShopParameter()
		{
			foreach (string[] row in Csv.Load("ShopParameter"))
			{
				items.Add(new ShopItem
				{
					key = row[0],
					type = Enum.Parse<ShopItemType>(row[1]),
					itemId = int.Parse(row[2]),
					name = row[3],
					price = int.Parse(row[4])
				});
			}
		}

		/// <summary>
		/// Gives the first item with that key, or null when none matches.
		/// </summary>
		public ShopItem GetShopItem(string key) { return items.Find(item => item.key == key); }
		/// <summary>
		/// Hands out the stored list itself, so changes made by a caller are seen by every other
		/// caller.
		/// </summary>
		public List<ShopItem> GetShopItems() { return items; }
	}
}
