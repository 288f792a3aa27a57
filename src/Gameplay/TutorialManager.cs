/*
 * Deactivates every direct child of this object; grandchildren keep their own active flags.
 */
namespace Gameplay
{
	public class TutorialManager : SingletonMonoBehaviour<TutorialManager>
	{
		public void HideAll ()
		{
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}
}
