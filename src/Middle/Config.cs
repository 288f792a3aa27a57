/*
 * Settings stored in PlayerPrefs, with booleans kept as the ints 1 and 0. GetBool and SetBool are
 * also used by other classes.
 */
using UnityEngine;

namespace Middle
{
	public class Config : Singleton<Config>
	{
		public int currentMapLevelSelected;

		/// <summary>
		/// A fixed 10 that is not stored.
		/// </summary>
		public int EarlyCallMoney
		{
			get { return 10; }
		}

		public bool Sound
		{
			// Sound defaults to on when it was never saved, while the other flags default to off.
			get { return PlayerPrefs.GetInt("Sound", 1) == 1; }
			set { SetBool("Sound", value); }
		}

		public int NumberDiamond
		{
			get { return PlayerPrefs.GetInt("NumberDiamond", 0); }
			set { PlayerPrefs.SetInt("NumberDiamond", value); }
		}

		public bool BlockAds
		{
			get { return GetBool("BlockAds"); }
			set { SetBool("BlockAds", value); }
		}

		public bool Restore
		{
			get { return GetBool("Restore"); }
			set { SetBool("Restore", value); }
		}

		public bool BuyAll
		{
			get { return GetBool("BuyAll"); }
			set { SetBool("BuyAll", value); }
		}

		internal static bool GetBool(string key)
		{
			return PlayerPrefs.GetInt(key, 0) == 1;
		}

		internal static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}
	}
}
