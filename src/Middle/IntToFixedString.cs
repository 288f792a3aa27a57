/*
 * Caches the string form of each int so repeated values reuse one string instead of allocating a
 * new one; the cache never shrinks.
 */
using System.Collections.Generic;

namespace Middle
{
	public static class IntToFixedString
	{
		private static readonly Dictionary<int, string> strings = new Dictionary<int, string>();

		public static string ToFixedString(int value)
		{
			if (!strings.TryGetValue(value, out string text))
				strings[value] = text = value.ToString();
			return text;
		}
	}
}
