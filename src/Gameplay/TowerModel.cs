/*
 * Tower state: StartBuild records the id, builds the parameters for that id and level, and runs a
 * timed build whose bar fills over buildTime seconds. IsBuilt turns true only after the build, and
 * then GameData announces the tower; attacking waits on this flag. Each frame the tower ticks its
 * own buffs.
 */
using System.Collections;
using MyCustom;
using Parameter;
using UnityEngine;

namespace Gameplay
{
	public class TowerModel : CustomMonoBehaviour
	{
		[SerializeField]
		private BuildTowerFilled buildTowerFilled;
		[SerializeField]
		private GameObject sizeView;
		[SerializeField]
		private float buildTime = 1f;

		public TowerModel connectedEnhancerTower;

		public int Id { get; internal set; }
		public bool IsBuilt { get; private set; }
		public BuffsHolder BuffsHolder { get; } = new BuffsHolder ();
		public TowerModelParameter OriginalParameter { get; private set; }
		public TowerUltimateParameter UltimateParameter { get; private set; }

		public void StartBuild (int id, int level)
		{
			Id = id;
			TowerParameter p = Singleton<TowerParameter>.Instance;
			OriginalParameter = new TowerModelParameter {
				attackDamage = p.GetDamage (id, level),
				attackRangeMax = p.GetRangeMax (id, level),
				attackRangeMin = p.GetRangeMin (id, level),
				reloadTime = p.GetReload (id, level)
			};
			UltimateParameter = p.GetUltimateParameter (id, level);
			StartCoroutine (Build ());
		}

		IEnumerator Build ()
		{
			buildTowerFilled.gameObject.SetActive (true);
			// The bar gets t / buildTime each frame, for example 0.5 halfway through a 1 s build;
			// the final value of 1 is set after the loop because t stops short of it.
			for (float t = 0; t < buildTime; t += Time.deltaTime) {
				buildTowerFilled.UpdateFilled (t / buildTime);
				yield return null;
			}
			buildTowerFilled.UpdateFilled (1);
			buildTowerFilled.gameObject.SetActive (false);
			IsBuilt = true;
			GameData.Instance.AddTower (this);
		}

		public void ShowSize (bool show)
		{
			if (sizeView) {
				sizeView.SetActive (show);
			}
		}

		void Update ()
		{
			BuffsHolder.Tick (Time.deltaTime);
		}
	}
}
