/*
 * Player progress kept directly in PlayerPrefs: stars, the current and next map, a highlight flag
 * and per-map area flags. Every read and write goes to storage.
 */
using UnityEngine;

namespace Middle
{
	public class UserData : Singleton<UserData>
	{
		public int StarCount
		{
			get { return PlayerPrefs.GetInt("StarCount", 0); }
			set { PlayerPrefs.SetInt("StarCount", value); }
		}

		public int currentMapPlay
		{
			get { return PlayerPrefs.GetInt("CurrentMapPlay", 0); }
			set { PlayerPrefs.SetInt("CurrentMapPlay", value); }
		}

		public int nextMapPlay
		{
			get { return PlayerPrefs.GetInt("NextMapPlay", 0); }
			set { PlayerPrefs.SetInt("NextMapPlay", value); }
		}

		public bool IsHighLightNextLevel
		{
			get { return Config.GetBool("HighLightNextLevel"); }
			set { Config.SetBool("HighLightNextLevel", value); }
		}

		public void SetAreaStatus(int mapId)
		{
			Config.SetBool("Area_" + mapId, true);
		}

		public bool GetAreaStatus(int mapId)
		{
			// Map 0 always counts as open, even if it was never saved.
			return mapId == 0 || Config.GetBool("Area_" + mapId);
		}
	}
}
