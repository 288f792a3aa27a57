/*
 * Loads a text resource as rows of cells split on every comma, skipping the header line and blank
 * lines.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Parameter
{
	internal static class Csv
	{
		public static List<string[]> Load(string name)
		{
			List<string[]> rows = new List<string[]>();
			string[] lines = Resources.Load<TextAsset>(name).text.Split('\n');
			for (int i = 1; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.Length > 0)
					rows.Add(line.Split(','));
			}
			return rows;
		}
	}
}
