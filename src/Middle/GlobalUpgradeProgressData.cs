/*
 * Plain container of per-tier option levels and the count of stars spent.
 */
using System.Collections.Generic;

namespace Middle
{
	public class GlobalUpgradeProgressData
	{
		public List<TierUpgradeStatus> Tiers = new List<TierUpgradeStatus>();
		public int StarsSpent;
	}
}
