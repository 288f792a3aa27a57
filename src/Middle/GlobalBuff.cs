/*
 * Sums the upgrade bonuses for each item from the saved tier levels, built on the first read. The
 * values are cached, so changed levels show only after RefreshBuff runs again.
 */
using System.Collections.Generic;
using Parameter;

namespace Middle
{
	public class GlobalBuff : Singleton<GlobalBuff>
	{
		private Dictionary<GlobalUpgradeItem, float> values;

		public float GetValue(GlobalUpgradeItem item)
		{
			if (values == null)
				RefreshBuff();
			// Items with no bought level are absent from the cache and read as 0.
			values.TryGetValue(item, out float value);
			return value;
		}

		public void RefreshBuff()
		{
			values = new Dictionary<GlobalUpgradeItem, float>();
			List<TierUpgradeStatus> tiers = UserDataScriptableObject.Instance.GlobalUpgradeProgress.Data.Tiers;
			for (int t = 0; t < tiers.Count; t++)
			{
				for (int option = 1; option <= 2; option++)
				{
					int level = tiers[t].GetLevel(option);
					if (level == 0)
						continue;
					TierOptionParameter parameter = GlobalUpgradeParameter.Instance.GetTierOptionParameter(t, option);
					values.TryGetValue(parameter.Item, out float value);
					// Level n takes the n-th value, and options on the same item add up; for
					// example, levels 2 and 1 add Values[1] and Values[0].
					values[parameter.Item] = value + parameter.Values[level - 1];
				}
			}
		}
	}
}
