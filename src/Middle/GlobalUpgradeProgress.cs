/*
 * Loads the spent stars and two option levels for each configured tier from PlayerPrefs. SaveData
 * writes them back and flushes. ResetData zeroes only the values in memory until SaveData is
 * called.
 */
using UnityEngine;
using Parameter;

namespace Middle
{
	public class GlobalUpgradeProgress
	{
		public GlobalUpgradeProgressData Data { get; } = new GlobalUpgradeProgressData();

		public GlobalUpgradeProgress()
		{
			Data.StarsSpent = PlayerPrefs.GetInt("UpgradeStarsSpent", 0);
			for (int t = 0; t < GlobalUpgradeParameter.Instance.GetTierCount(); t++)
			{
				Data.Tiers.Add(new TierUpgradeStatus
				{
					Option1Level = PlayerPrefs.GetInt(Key(t, 1), 0),
					Option2Level = PlayerPrefs.GetInt(Key(t, 2), 0)
				});
			}
		}

		public void SaveData()
		{
			PlayerPrefs.SetInt("UpgradeStarsSpent", Data.StarsSpent);
			for (int t = 0; t < Data.Tiers.Count; t++)
			{
				PlayerPrefs.SetInt(Key(t, 1), Data.Tiers[t].Option1Level);
				PlayerPrefs.SetInt(Key(t, 2), Data.Tiers[t].Option2Level);
			}
			PlayerPrefs.Save();
		}

		public void ResetData()
		{
			Data.StarsSpent = 0;
			foreach (TierUpgradeStatus tier in Data.Tiers)
			{
				tier.Option1Level = 0;
				tier.Option2Level = 0;
			}
		}

		private static string Key(int tier, int option)
		{
			// For example, tier 2 and option 1 give the key UpgradeTier_2_1.
			return "UpgradeTier_" + tier + "_" + option;
		}
	}
}
