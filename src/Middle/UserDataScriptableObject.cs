/*
 * Lazily created holder for the upgrade progress. The instance and the progress are both made on
 * first access, and the progress loads from PlayerPrefs at that point.
 */
using UnityEngine;

namespace Middle
{
	public class UserDataScriptableObject : ScriptableObject
	{
		private static UserDataScriptableObject instance;
		private GlobalUpgradeProgress globalUpgradeProgress;

		public static UserDataScriptableObject Instance
		{
			get
			{
				if (instance == null)
					instance = CreateInstance<UserDataScriptableObject>();
				return instance;
			}
		}

		public GlobalUpgradeProgress GlobalUpgradeProgress
		{
			get { return globalUpgradeProgress ?? (globalUpgradeProgress = new GlobalUpgradeProgress()); }
		}
	}
}
