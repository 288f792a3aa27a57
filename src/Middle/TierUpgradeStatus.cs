/*
 * Levels of a tier's two options, each capped at 3. Any option number other than 1 reads option 2.
 */
namespace Middle
{
	public class TierUpgradeStatus
	{
		public const int MaxLevel = 3;
		public int Option1Level;
		public int Option2Level;

		public bool IsMaxed
		{
			get { return Option1Level >= MaxLevel && Option2Level >= MaxLevel; }
		}

		public int GetLevel(int option)
		{
			return option == 1 ? Option1Level : Option2Level;
		}

		public bool IsUpgradable(int option)
		{
			return GetLevel(option) < MaxLevel;
		}
	}
}
