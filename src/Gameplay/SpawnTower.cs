/*
 * Supplies towers. GetTower reuses a pooled tower with the same id or instantiates its prefab, and
 * moves it to this spawner. It then runs Initialize on every TowerController before calling
 * OnAppear on any of them. Push runs OnReturnPool and adds the tower back to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
	public class SpawnTower : MonoBehaviour
	{
		public static SpawnTower Current;

		[SerializeField]
		private List<TowerModel> towerPrefabs;
		private List<TowerModel> pool = new List<TowerModel> ();

		void Awake ()
		{
			Current = this;
		}

		public TowerModel GetTower (int id)
		{
			TowerModel model = pool.Find (t => t.Id == id);
			if (model) {
				pool.Remove (model);
			} else {
				model = Instantiate (towerPrefabs [id], transform);
			}
			model.Id = id;
			model.transform.position = transform.position;
			// Passing true includes inactive children, so controllers on hidden parts are also
			// initialized.
			TowerController[] controllers = model.GetComponentsInChildren<TowerController> (true);
			foreach (TowerController c in controllers) {
				c.Initialize ();
			}
			foreach (TowerController c in controllers) {
				c.OnAppear ();
			}
			return model;
		}

		public void Push (TowerModel model, int id, int level)
		{
			foreach (TowerController c in model.GetComponentsInChildren<TowerController> ()) {
				c.OnReturnPool ();
			}
			pool.Add (model);
		}
	}
}
