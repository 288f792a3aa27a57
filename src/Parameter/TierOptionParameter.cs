/*
 * Holds one upgrade option: its text, its upgrade item and three values.
 */
using Middle;

namespace Parameter
{
	public class TierOptionParameter
	{
		public string Title;
		public string Description;
		public GlobalUpgradeItem Item;
		public int[] Values;
	}
}
