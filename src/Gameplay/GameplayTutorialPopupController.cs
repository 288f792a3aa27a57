/*
 * Popup that only activates its game object when opened.
 */
using UnityEngine;

namespace Gameplay
{
	public class GameplayTutorialPopupController : MonoBehaviour
	{
		public void Open ()
		{
			gameObject.SetActive (true);
		}
	}
}
