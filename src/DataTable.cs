using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One data file of Resources/Data, read once: tab-separated, a header row naming the fields, one
/// row per id. The first column is the row id; every other column is written into the public field
/// of T with the same name (int, long, float, bool as 0/1, string, or an enum by name or number).
/// </summary>
public class DataTable<T> where T : new()
{
	public List<int> ids = new List<int>();
	public Dictionary<int, T> rows = new Dictionary<int, T>();

	private static DataTable<T> loaded;

	// Each data class has one file, so the table is cached per type.
	public static DataTable<T> Load(string name)
	{
		if (loaded == null)
		{
			loaded = new DataTable<T>(name);
		}
		return loaded;
	}

	private DataTable(string name)
	{
		TextAsset asset = Resources.Load("Data/" + name) as TextAsset;
		if (asset == null)
		{
			Debug.Log("DataTable: Data/" + name + " not found");
			return;
		}
		string[] lines = asset.text.Replace("\r", "").Split('\n');
		string[] header = lines[0].Split('\t');
		FieldInfo[] fields = new FieldInfo[header.Length];
		for (int c = 1; c < header.Length; c++)
		{
			fields[c] = typeof(T).GetField(header[c].Trim());
			if (fields[c] == null)
			{
				Debug.Log("DataTable: " + name + " column " + header[c] + " has no field");
			}
		}
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length == 0)
			{
				continue;
			}
			string[] cells = lines[i].Split('\t');
			T row = new T();
			for (int c = 1; c < cells.Length && c < header.Length; c++)
			{
				if (fields[c] != null)
				{
					fields[c].SetValue(row, Parse(fields[c].FieldType, cells[c].Trim()));
				}
			}
			int id = int.Parse(cells[0].Trim(), CultureInfo.InvariantCulture);
			ids.Add(id);
			rows[id] = row;
		}
	}

	public T Get(int id)
	{
		T row;
		rows.TryGetValue(id, out row);
		return row;
	}

	private static object Parse(Type type, string text)
	{
		if (type == typeof(string))
			return text;
		if (type == typeof(bool))
			return text == "1" || text.ToLower() == "true";
		if (type.IsEnum)
			return Enum.Parse(type, text, true);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
