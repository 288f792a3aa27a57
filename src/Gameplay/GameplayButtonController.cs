/*
 * Click handler that sets the shared isTouchButton flag in GameData.
 */
using UnityEngine;

namespace Gameplay
{
	public class GameplayButtonController : MonoBehaviour
	{
		public virtual void OnClick ()
		{
			GameData.Instance.isTouchButton = true;
		}
	}
}
