/*
 * Keeps the WeaponParameter table as raw string rows and parses the requested cell on every call.
 * The row index is the weapon id.
 */
using System.Collections.Generic;

namespace Parameter
{
	public class WeaponParameter : Singleton<WeaponParameter>
	{
		private readonly List<string[]> rows = Csv.Load("WeaponParameter");

		/// <summary>
		/// The id must be within 0 to GetWeaponCount() - 1, and the cell must hold an int, or the
		/// call throws.
		/// </summary>
		public int GetWeaponDamage(int id) { return int.Parse(rows[id][1]); }
		public int GetWeaponRange(int id) { return int.Parse(rows[id][2]); }
		public int GetWeaponCooldownTimeMiliSecond(int id) { return int.Parse(rows[id][3]); }
		public string GetWeaponName(int id) { return rows[id][4]; }
		public string GetWeaponDescription(int id) { return rows[id][5]; }
		public int GetWeaponCount() { return rows.Count; }
	}
}
