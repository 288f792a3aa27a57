/*
 * Reads the enemy table once and serves stats by id, where the id is the row position. It also
 * gives percent ratings relative to the strongest enemy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Parameter
{
	public class EnemyParameterManager : Singleton<EnemyParameterManager>
	{
		private readonly List<string[]> rows = Csv.Load("EnemyParameter");
		private readonly List<EnemyParameter> enemies = new List<EnemyParameter>();

		public EnemyParameterManager()
		{
			// Columns: 0 id, 1 health, 2 speed, 3 size percent, 4 air flag as 1, 5 name, 6
			// description.
			foreach (string[] row in rows)
			{
				enemies.Add(new EnemyParameter
				{
					id = int.Parse(row[0]),
					health = int.Parse(row[1]),
					speed = float.Parse(row[2], CultureInfo.InvariantCulture),
					isAir = row[4] == "1"
				});
			}
		}

		public List<int> GetAllEnemyIds() { return enemies.ConvertAll(e => e.id); }
		public EnemyParameter GetEnemyParameter(int id) { return enemies[id]; }
		public string GetEnemyName(int id) { return rows[id][5]; }
		public string GetEnemyDescription(int id) { return rows[id][6]; }
		public int GetSizePercent(int id) { return int.Parse(rows[id][3]); }

		public int GetHealthPercent(int id)
		{
			int best = 0;
			foreach (EnemyParameter e in enemies)
				best = Math.Max(best, e.health);
			// Integer math rounds down; for example, health 150 against a top health of 400 gives
			// 37.
			return enemies[id].health * 100 / best;
		}

		public int GetSpeedPercent(int id)
		{
			float best = 0;
			foreach (EnemyParameter e in enemies)
				best = Math.Max(best, e.speed);
			return (int)(enemies[id].speed * 100 / best);
		}
	}
}
