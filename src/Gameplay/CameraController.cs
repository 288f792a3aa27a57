/*
 * Shakes the camera for 0.3 seconds with small random offsets, then puts it back where it stood.
 */
using UnityEngine;

namespace Gameplay
{
	public class CameraController : SingletonMonoBehaviour<CameraController>
	{
		private Vector3 origin;
		private float shakeTime;

		public void Shake ()
		{
			// Origin is captured only when no shake is running, so a repeated call extends the
			// shake without drifting.
			if (shakeTime <= 0) {
				origin = transform.position;
			}
			shakeTime = 0.3f;
		}

		void Update ()
		{
			if (shakeTime > 0) {
				shakeTime -= Time.deltaTime;
				transform.position = shakeTime > 0 ? origin + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), 0) : origin;
			}
		}
	}
}
