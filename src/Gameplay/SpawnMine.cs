/*
 * Pools MineController instances. GetMine reuses the last pushed mine or instantiates a new child
 * one, and PushMine takes mines back.
 */
using System.Collections.Generic;
using MyCustom;
using UnityEngine;

namespace Gameplay
{
	
	public class SpawnMine : SingletonMonoBehaviour<SpawnMine>
	{
		[SerializeField]
		private MineController minePrefabs;

		private List<MineController> minePooling = new List<MineController> ();
		/// <summary>
		/// Every mine ever handed out stays here, so Reload can find the active ones.
		/// </summary>
		private List<MineController> mineUsing = new List<MineController> ();

		private Vector3 poolPosition = new Vector3 (10, 10, 10);

		public MineController GetMine ()
		{
			MineController controller = null;
			if (minePooling.Count > 0) {
				controller = minePooling [minePooling.Count - 1];
				minePooling.Remove (controller);
			} else {
				controller = Instantiate (minePrefabs);
				controller.gameObject.transform.SetParent (this.transform);
			}
			mineUsing.Add (controller);
			return controller;
		}

		public void PushMine (MineController minePushing)
		{
			// A duplicate push is logged and not added again, but the mine is still parked.
			if (!minePooling.Contains (minePushing)) {
				minePooling.Add (minePushing);
			} else {
				Debug.LogError (" exist " + minePushing);
			}
			minePushing.transform.position = poolPosition;
		}

		public void Reload ()
		{
			// ReturnPool deactivates each mine and pushes it back.
			foreach (MineController mine in mineUsing) {
				if (mine.gameObject.activeSelf) {
					mine.ReturnPool ();
				}
			}
		}
	}
}
