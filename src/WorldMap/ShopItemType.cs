/*
 * Kinds of shop entry, parsed by name from column 1 of the ShopParameter table.
 */
namespace WorldMap
{
	public enum ShopItemType
	{
		Restore,
		RemoveAd,
		BuyAll,
		Weapon,
		Tower
	}
}
