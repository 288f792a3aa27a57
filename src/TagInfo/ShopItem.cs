/*
 * Plain data record for one shop entry, with no behavior of its own.
 */
using WorldMap;

namespace TagInfo
{
	public class ShopItem
	{
		public string key;
		public string name;
		public int price;
		public ShopItemType type;
		public int itemId;
	}
}
