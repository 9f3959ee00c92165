// Stand-in for UnityEngine.PlayerPrefs: ints, floats and strings in a tab-separated file (key, type, value) in the working folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>Where the values live; read on first use after it changes, written on every change.</summary>
		public static string FilePath = "game.prefs";

		static Dictionary<string, KeyValuePair<char, string>> values;
		static string loadedFrom;

		static Dictionary<string, KeyValuePair<char, string>> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					values = new Dictionary<string, KeyValuePair<char, string>>();
					loadedFrom = FilePath;
					if (File.Exists(FilePath))
					{
						foreach (var line in File.ReadAllLines(FilePath))
						{
							var parts = line.Split('\t');
							if (parts.Length == 3 && parts[1].Length == 1)
							{
								values[Unescape(parts[0])] = new KeyValuePair<char, string>(parts[1][0], Unescape(parts[2]));
							}
						}
					}
				}
				return values;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; ++i)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}

		static void Write()
		{
			var sb = new StringBuilder();
			foreach (var pair in Values)
			{
				sb.Append(Escape(pair.Key)).Append('\t').Append(pair.Value.Key).Append('\t').Append(Escape(pair.Value.Value)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		static void Set(string key, char type, string value)
		{
			Values[key] = new KeyValuePair<char, string>(type, value);
			Write();
		}

		static bool TryGet(string key, char type, out string value)
		{
			value = null;
			if (Values.TryGetValue(key, out var v) && v.Key == type)
			{
				value = v.Value;
				return true;
			}
			return false;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, 's', value ?? "");
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return TryGet(key, 'i', out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return TryGet(key, 'f', out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return TryGet(key, 's', out var v) ? v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
			{
				Write();
			}
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}

		/// <summary>
		/// Empty here because Set, DeleteKey and DeleteAll already write the whole file on each
		/// change, whereas Unity keeps changes in memory until Save or quit.
		/// </summary>
		public static void Save()
		{
		}
	}
}
