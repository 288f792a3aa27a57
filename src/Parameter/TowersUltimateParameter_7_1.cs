/*
 * Ultimate data holding two ints, burningDamg and burningTime, which TowerParameter reads from
 * ultimate row columns 2 and 3.
 */
namespace Parameter
{
	public class TowersUltimateParameter_7_1 : TowerUltimateParameter
	{
		public int burningDamg;
		public int burningTime;
	}
}
