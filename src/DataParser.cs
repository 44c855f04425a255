using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Reads the highway tables from the text resources "H_Zombie", "H_Level" and "Endless_Highway".
/// One record a line: the constructor's values in order, separated by ';'. An array is its items
/// separated by ','; a Vector2 is "x:y"; numbers use '.' for decimals. A line starting with '='
/// opens a group and holds the group's own values: a zombie type's level thresholds, a level's
/// task indices and task conditions (';' between them), nothing for an endless stage. The record
/// lines below it are the group's members: zombie properties, or sections. Blank lines and lines
/// starting with '#' are skipped. Example level:
///   = 0,3; 200,30
///   800; 100; 30:40; 0.5,0.3,0.2; 100:110; 70:80; 0.5,0.3,0.2; 100:110; 30
/// </summary>
public static class DataParser
{
	public static H_ZombiePropertyGroup[] parseH_Zombie()
	{
		List<KeyValuePair<string[], List<string[]>>> groups = read("H_Zombie");
		if (groups == null)
		{
			return null;
		}
		return groups.ConvertAll(g => new H_ZombiePropertyGroup(g.Value.ConvertAll(r =>
			new H_ZombieProperty((int)num(r[0]), num(r[1]), num(r[2]), nums(r[3]), Array.ConvertAll(r[4].Split(','), vec))).ToArray(),
			Array.ConvertAll(nums(g.Key[0]), f => (int)f))).ToArray();
	}

	public static H_LevelData[] parseH_Level()
	{
		List<KeyValuePair<string[], List<string[]>>> groups = read("H_Level");
		if (groups == null)
		{
			return null;
		}
		return groups.ConvertAll(g => new H_LevelData(g.Value.ConvertAll(section).ToArray(),
			Array.ConvertAll(nums(g.Key[0]), f => (int)f), nums(g.Key[1]))).ToArray();
	}

	public static void parseEndless_Highway()
	{
		List<KeyValuePair<string[], List<string[]>>> groups = read("Endless_Highway");
		if (groups != null && groups.Count > 0)
		{
			H_Data.endless_DataList = groups.ConvertAll(g => g.Value.ConvertAll(section)).ToArray();
		}
	}

	static H_SectionData section(string[] r)
	{
		return new H_SectionData(num(r[0]), num(r[1]), vec(r[2]), nums(r[3]), vec(r[4]), vec(r[5]), nums(r[6]), vec(r[7]), num(r[8]));
	}

	/// <summary>
	/// The groups of a resource, each its '=' line's values with its record lines; null when the
	/// resource is missing.
	/// </summary>
	static List<KeyValuePair<string[], List<string[]>>> read(string name)
	{
		TextAsset asset = Resources.Load(name) as TextAsset;
		if (asset == null)
		{
			return null;
		}
		List<KeyValuePair<string[], List<string[]>>> groups = new List<KeyValuePair<string[], List<string[]>>>();
		foreach (string raw in asset.text.Split('\n'))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line[0] == '#')
			{
				continue;
			}
			if (line[0] == '=')
			{
				groups.Add(new KeyValuePair<string[], List<string[]>>(line.Substring(1).Split(';'), new List<string[]>()));
			}
			else if (groups.Count > 0)
			{
				groups[groups.Count - 1].Value.Add(line.Split(';'));
			}
		}
		return groups;
	}

	static float num(string s)
	{
		return float.Parse(s.Trim(), CultureInfo.InvariantCulture);
	}

	static float[] nums(string s)
	{
		return Array.ConvertAll(s.Split(','), num);
	}

	static Vector2 vec(string s)
	{
		string[] xy = s.Split(':');
		return new Vector2(num(xy[0]), num(xy[1]));
	}
}
