/*
 * Reads the saved tower and weapon unlock flags by id; anything never saved reads as locked.
 */
namespace Middle
{
	public class MiddleDelivery : Singleton<MiddleDelivery>
	{
		public bool GetUnlockTowerStatus(int id)
		{
			return Config.GetBool("UnlockTower_" + id);
		}

		public bool GetUnlockWeaponStatus(int id)
		{
			return Config.GetBool("UnlockWeapon_" + id);
		}
	}
}
