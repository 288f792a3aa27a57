/*
 * Per-tower stats, with range in hundredths of a unit and reload time in milliseconds.
 */
namespace Gameplay
{
	public class TowerModelParameter
	{
		public float attackDamage, attackRangeMax, attackRangeMin, reloadTime;
	}
}
