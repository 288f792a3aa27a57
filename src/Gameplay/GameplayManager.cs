/*
 * Runs a map's waves. Start loads the wave rows for the current map and readies the start button.
 * Each StartWave spawns the next wave over time. Once spawning is done, it shows the countdown for
 * the following wave and flags whether that wave has air enemies.
 */
using System.Collections;
using System.Collections.Generic;
using Middle;
using Parameter;
using UnityEngine;

namespace Gameplay
{
	public class GameplayManager : SingletonMonoBehaviour<GameplayManager>
	{
		public GameObject towerRange;
		[SerializeField]
		private List<EnemyModel> enemyPrefabs;
		[SerializeField]
		private List<Transform> gates;
		[SerializeField]
		private float spawnInterval = 0.5f;

		private List<int[]> waves = new List<int[]> ();
		private InMapStartWaveButtonsManager inMapButtons;
		private StartWaveButton startWaveButton;

		public float GameSpeed { get; set; }
		public int CurrentWave { get; private set; }

		void Start ()
		{
			GameSpeed = 1;
			// Rows: map, wave, enemy id, count, gate, countdown seconds before the wave.
			foreach (string[] cells in Csv.Load ("WaveParameter")) {
				if (cells [0] == GameData.Instance.MapID.ToString ()) {
					// Every cell is parsed as an int, so a matching row that contains a
					// non-numeric cell throws.
					waves.Add (System.Array.ConvertAll (cells, int.Parse));
				}
			}
			inMapButtons = FindObjectOfType<InMapStartWaveButtonsManager> ();
			startWaveButton = FindObjectOfType<StartWaveButton> ();
			if (inMapButtons) {
				inMapButtons.Reload ();
			} else {
				startWaveButton.Reload ();
			}
			SingletonMonoBehaviour<GameplayUIRootController>.Instance.openPanelTutWithCondidion ();
		}

		public void StartWave ()
		{
			// The post-increment passes the current wave number and then advances it, so wave 0
			// spawns first.
			StartCoroutine (SpawnWave (CurrentWave++));
		}

		IEnumerator SpawnWave (int wave)
		{
			bool haveFlyEnemy = false;
			int delay = -1;
			foreach (int[] row in waves) {
				if (row [1] == wave) {
					UnlockedEnemies.SetEnemyAppeared (row [2]);
					for (int i = 0; i < row [3]; i++) {
						EnemyModel enemy = Instantiate (enemyPrefabs [row [2]]);
						enemy.transform.position = gates [row [4]].position;
						enemy.Init (row [2]);
						// Enemies spawn one at a time, spawnInterval seconds apart, in the row
						// order of the file.
						yield return new WaitForSeconds (spawnInterval);
					}
				} else if (row [1] == wave + 1) {
					// Rows of the next wave only gather information: any air enemy sets the flag,
					// and the countdown from the last such row wins.
					haveFlyEnemy |= Singleton<EnemyParameterManager>.Instance.GetEnemyParameter (row [2]).isAir;
					delay = row [5];
				}
			}
			// The next countdown shows once this wave is out; the last wave has none.
			if (delay < 0) {
				yield break;
			}
			if (inMapButtons) {
				inMapButtons.Show (haveFlyEnemy, delay);
			} else {
				startWaveButton.Show (haveFlyEnemy, delay);
			}
		}
	}
}
