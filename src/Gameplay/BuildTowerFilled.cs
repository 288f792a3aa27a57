/*
 * Drives the fill amount of this object's Image from a progress fraction.
 */
using UnityEngine;

namespace Gameplay
{
	public class BuildTowerFilled : MonoBehaviour
	{

		private UnityEngine.UI.Image image;

		private void Start ()
		{
			image = GetComponent<UnityEngine.UI.Image> ();
		}

		public void UpdateFilled (float percent)
		{
			// Zero, negative values and values above 1 are ignored.
			if (image != null && percent > 0 && percent <= 1) {
				image.fillAmount = percent;
			}
		}
	}
}
