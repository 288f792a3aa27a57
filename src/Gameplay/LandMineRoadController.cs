/*
 * Tracks whether this object overlaps at least one road collider by counting road trigger enters
 * and exits.
 */
using System;
using UnityEngine;

namespace Gameplay
{

	public class LandMineRoadController : MonoBehaviour
	{

		[NonSerialized]
		public bool isInRoad;
		private int roadCount;

		void Start ()
		{
			isInRoad = false;
		}

		public void OnTriggerExit2D (Collider2D collider)
		{
			if (collider.gameObject.tag == GameData.ROAD_TAG) {
				// Entering two roads and leaving one leaves the count at 1, so isInRoad stays
				// true.
				isInRoad = --roadCount > 0;
			}
		}

		public void OnTriggerEnter2D (Collider2D collider)
		{
			if (collider.gameObject.tag == GameData.ROAD_TAG) {
				roadCount++;
				isInRoad = true;
			}
		}
	}
}
