/*
 * Saves and reads a flag for each enemy id marking that the enemy has appeared.
 */
namespace Middle
{
	public static class UnlockedEnemies
	{
		public static bool EnemyAppeared(int id)
		{
			return Config.GetBool("EnemyAppeared_" + id);
		}

		public static void SetEnemyAppeared(int id)
		{
			Config.SetBool("EnemyAppeared_" + id, true);
		}
	}
}
