/*
 * Loads tower stats for each tower id and level, and keeps a second copy scaled by the global
 * upgrade percentages. It also serves tower names, descriptions, ultimates and percentage bars for
 * comparing towers. Stats rows are keyed by id * 10 + level. The unscaled rows stay in original,
 * and RefreshParameter rebuilds buffed from them, so it must run again after GlobalBuff values
 * change before the getters reflect the new values.
 */
using System;
using System.Collections.Generic;
using Middle;
using UnityEngine;

namespace Parameter
{
	public class TowerParameter : Singleton<TowerParameter>
	{
		/// <summary>
		/// These are column indexes into each TowerParameter row; columns 0 and 1 hold the id and
		/// level used for the key.
		/// </summary>
		private const int Size = 2, Damage = 3, RangeMax = 4, RangeMin = 5, Reload = 6;
		private readonly Dictionary<int, int[]> original = new Dictionary<int, int[]>();
		private readonly Dictionary<int, int[]> buffed = new Dictionary<int, int[]>();
		private readonly Dictionary<int, TowerUltimateParameter> ultimates = new Dictionary<int, TowerUltimateParameter>();
		private readonly List<string[]> info = Csv.Load("TowerInfo");

		public TowerParameter()
		{
			foreach (string[] row in Csv.Load("TowerParameter"))
			{
				// Every cell in the row must parse as an int, or the constructor throws while the
				// singleton is being created.
				int[] values = Array.ConvertAll(row, int.Parse);
				original[Key(values[0], values[1])] = values;
			}
			foreach (string[] row in Csv.Load("TowerUltimateParameter"))
			{
				// Every ultimate row is stored as TowersUltimateParameter_7_1, whatever its id,
				// with columns 2 and 3 filling burningDamg and burningTime.
				ultimates[Key(int.Parse(row[0]), int.Parse(row[1]))] = new TowersUltimateParameter_7_1
				{
					burningDamg = int.Parse(row[2]),
					burningTime = int.Parse(row[3])
				};
			}
			// Fills buffed during construction so the getters work before any later refresh.
			RefreshParameter();
		}

		/// <summary>
		/// All five getters read the buffed copy and throw KeyNotFoundException when no row exists
		/// for that id and level.
		/// </summary>
		public int GetSize(int id, int level) { return buffed[Key(id, level)][Size]; }
		public int GetDamage(int id, int level) { return buffed[Key(id, level)][Damage]; }
		public int GetRangeMax(int id, int level) { return buffed[Key(id, level)][RangeMax]; }
		public int GetRangeMin(int id, int level) { return buffed[Key(id, level)][RangeMin]; }
		public int GetReload(int id, int level) { return buffed[Key(id, level)][Reload]; }

		public int GetDamagePecent(int id) { return Percent(id, Damage, false); }
		public int GetRangePecent(int id) { return Percent(id, RangeMax, false); }
		public int GetReloadPecent(int id) { return Percent(id, Reload, true); }

		/// <summary>
		/// TowerInfo rows are indexed by the id itself, so row i must describe tower i.
		/// </summary>
		public string GetTowerName(int id) { return info[id][1]; }
		public string GetTowerDescription(int id) { return info[id][2]; }
		public int GetTowerCount() { return info.Count; }

		public TowerUltimateParameter GetUltimateParameter(int id, int level)
		{
			// A tower level with no ultimate row gives null rather than throwing.
			ultimates.TryGetValue(Key(id, level), out TowerUltimateParameter parameter);
			return parameter;
		}

		public void RefreshParameter()
		{
			// For example, a TowerDamage value of 20 gives a factor of 1.2, so a damage of 15
			// becomes 18. A TowerReload value of 20 gives 0.8, so a reload of 500 becomes 400.
			float damage = 1 + GlobalBuff.Instance.GetValue(GlobalUpgradeItem.TowerDamage) / 100f;
			float range = 1 + GlobalBuff.Instance.GetValue(GlobalUpgradeItem.TowerRange) / 100f;
			float reload = 1 - GlobalBuff.Instance.GetValue(GlobalUpgradeItem.TowerReload) / 100f;
			foreach (KeyValuePair<int, int[]> pair in original)
			{
				// Cloning keeps original unscaled, so repeated refreshes never compound the buff;
				// Size and RangeMin are copied unchanged.
				int[] values = (int[])pair.Value.Clone();
				values[Damage] = Mathf.RoundToInt(values[Damage] * damage);
				values[RangeMax] = Mathf.RoundToInt(values[RangeMax] * range);
				values[Reload] = Mathf.RoundToInt(values[Reload] * reload);
				buffed[pair.Key] = values;
			}
		}

		// A tower's bar in the shop and wiki: its level 0 value against the best level 0 value.
		private int Percent(int id, int column, bool lowerIsBetter)
		{
			// Scans level 0 rows of towers 0 to info.Count - 1 in unscaled stats, so each
			// TowerInfo row needs a level 0 stats row. For example, damages 10, 20 and 40 give
			// tower 1 a bar of 50. Reloads 400 and 800 give the 800 tower 50, because lower is
			// better there. Integer division truncates the result. An own value of 0 when lower is
			// better, or every value 0 otherwise, throws DivideByZeroException.
			int best = lowerIsBetter ? int.MaxValue : 0;
			for (int i = 0; i < info.Count; i++)
			{
				int value = original[Key(i, 0)][column];
				best = lowerIsBetter ? Math.Min(best, value) : Math.Max(best, value);
			}
			int own = original[Key(id, 0)][column];
			return lowerIsBetter ? best * 100 / own : own * 100 / best;
		}

		private static int Key(int id, int level)
		{
			// For example, id 3 and level 2 give the key 32; levels must stay within 0 to 9 for
			// keys to stay distinct.
			return id * 10 + level;
		}
	}
}
