/*
 * Holds whether a weapon is selected; CancelSelect clears the flag.
 */
namespace Gameplay
{
	public class WeaponChooseController : SingletonMonoBehaviour<WeaponChooseController>
	{
		public bool isSelected;

		public void CancelSelect ()
		{
			isSelected = false;
		}
	}
}
