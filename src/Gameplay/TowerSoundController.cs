/*
 * Plays the tower placement sound or the denied sound, but only when the saved Sound setting is
 * on.
 */
using Middle;
using UnityEngine;

namespace Gameplay
{
	public class TowerSoundController : MonoBehaviour
	{
		[SerializeField]
		private AudioSource place, denied;

		public void Place ()
		{
			Play (place);
		}

		public void Denied ()
		{
			Play (denied);
		}

		void Play (AudioSource source)
		{
			if (Config.Instance.Sound) {
				source.Play ();
			}
		}
	}
}
