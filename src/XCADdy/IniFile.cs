/*
 * Reads one section of an INI file into a case-insensitive dictionary, treating a missing file as
 * empty; GetIniFileString looks up one key there and falls back to a default.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace XCADdy
{
	public static class IniFile
	{
		public static Dictionary<string, string> GetIniSection(string file, string section)
		{
			var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			string current = null;
			foreach (string raw in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
			{
				string line = raw.Trim();
				// A line is skipped if it starts with ';', has no '=' or has nothing before the
				// '='; the first occurrence of a key wins.
				int i = line.IndexOf('=');
				if (line.StartsWith("["))
					current = line.Trim('[', ']', ' ');
				else if (i > 0 && !line.StartsWith(";") && string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && !values.ContainsKey(line.Substring(0, i).Trim()))
					values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
			}
			return values;
		}

		public static string GetIniFileString(string file, string section, string key, string defaultValue)
		{
			string value;
			return GetIniSection(file, section).TryGetValue(key, out value) ? value : defaultValue;
		}
	}
}
