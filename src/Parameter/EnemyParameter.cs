/*
 * Stats for one enemy type, read from the EnemyParameter table.
 */
namespace Parameter
{
	public class EnemyParameter
	{
		public int id;
		public int health;
		public float speed;
		public bool isAir;
	}
}
