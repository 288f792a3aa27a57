/*
 * Builds a lookup of global upgrade options from the GlobalUpgradeParameter table on first
 * singleton access, then serves each option by tier and option number and reports how many tiers
 * exist.
 */
using System;
using System.Collections.Generic;
using Middle;

namespace Parameter
{
	public class GlobalUpgradeParameter : Singleton<GlobalUpgradeParameter>
	{
		private readonly Dictionary<int, TierOptionParameter> options = new Dictionary<int, TierOptionParameter>();
		private int tierCount;

		public GlobalUpgradeParameter()
		{
			foreach (string[] row in Csv.Load("GlobalUpgradeParameter"))
			{
				int tier = int.Parse(row[0]);
				// The key is tier * 10 + option, so option numbers must stay within 0 to 9. For
				// example, tier 2 option 3 is stored under 23, and a repeated pair keeps the later
				// row.
				options[tier * 10 + int.Parse(row[1])] = new TierOptionParameter
				{
					Item = Enum.Parse<GlobalUpgradeItem>(row[2]),
					Values = new[] { int.Parse(row[3]), int.Parse(row[4]), int.Parse(row[5]) },
					Title = row[6],
					Description = row[7]
				};
				// Tiers count from 0, so a highest tier of 4 gives 5 and an empty table gives 0.
				tierCount = Math.Max(tierCount, tier + 1);
			}
		}

		/// <summary>
		/// An unknown tier and option pair throws KeyNotFoundException.
		/// </summary>
		public TierOptionParameter GetTierOptionParameter(int tier, int option) { return options[tier * 10 + option]; }
		public int GetTierCount() { return tierCount; }
	}
}
