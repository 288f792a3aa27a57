/*
 * Shared run state: flags, the chosen map and weapon, the difficulty, the list of live enemies and
 * a tower-built event. ResetRun clears the flags, empties the enemy list and drops every
 * OnTowerAdded subscriber. It keeps MapID, WeaponId and BattleLevel.
 */
using System.Collections.Generic;

namespace Gameplay
{
	public class GameData : Singleton<GameData>
	{
		public const string ENEMY_TAG = "enemy", BULLET_TAG = "bullet", ROAD_TAG = "road", TOWER_TAG = "tower", TOWER_LAYER_NAME = "Tower";

		public bool IsBuying, IsPause, isGameStarted, isTouchButton;
		public int MapID, WeaponId;
		public BattleLevel BattleLevel;
		public List<EnemyModel> listActiveEnemy = new List<EnemyModel> ();

		public event System.Action<TowerModel> OnTowerAdded;

		public void AddTower (TowerModel tower)
		{
			if (OnTowerAdded != null) {
				OnTowerAdded (tower);
			}
		}

		public void ResetRun ()
		{
			IsBuying = IsPause = isGameStarted = isTouchButton = false;
			listActiveEnemy.Clear ();
			OnTowerAdded = null;
		}
	}
}
