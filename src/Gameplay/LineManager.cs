/*
 * Scene-wide road shadow switch, reachable through Current once Awake has run; it shows the air
 * shadow or the ground shadow, never both.
 */
using UnityEngine;

namespace Gameplay
{
	public class LineManager : MonoBehaviour
	{
		public static LineManager Current;

		[SerializeField]
		private GameObject groundShadow, airShadow;

		void Awake ()
		{
			Current = this;
		}

		public void StartShadowRoad (bool haveFly)
		{
			groundShadow.SetActive (!haveFly);
			airShadow.SetActive (haveFly);
		}

		public void StopShadowRoad ()
		{
			groundShadow.SetActive (false);
			airShadow.SetActive (false);
		}
	}
}
