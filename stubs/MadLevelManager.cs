// Small working replacement of the level manager package: reads the level list from
// Resources/MadLevelConfiguration.json, loads levels by name and by order within their group, and keeps the
// completed flags in PlayerPrefs. The configuration has no level extensions.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace MadLevelManager
{
	public class MadLevelConfiguration
	{
		public class Group
		{
			public int id;
			public string name;
		}

		public class Level
		{
			public string name;
			public MadLevel.Type type;
			public int groupId;
			public int order;
			public string sceneName;
			public string arguments;
		}

		public Group[] groups;
		public Level[] levels;

		public Level FindLevelByName(string name) { return levels.FirstOrDefault(l => l.name == name); }

		public Group FindGroupByName(string name) { return groups.FirstOrDefault(g => g.name == name); }
	}

	public static class MadLevel
	{
		public enum Type { Other, Level, Extra }

		static MadLevelConfiguration configuration;

		public static string arguments;
		public static string currentLevelName;
		public static string currentGroupName;

		public static MadLevelConfiguration activeConfiguration
		{
			get
			{
				if (configuration == null)
				{
					var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
					var path = Path.Combine(AppContext.BaseDirectory, "Resources", "MadLevelConfiguration.json");
					configuration = JsonSerializer.Deserialize<MadLevelConfiguration>(File.ReadAllText(path), options);
				}
				return configuration;
			}
		}

		public static bool hasExtension { get { return false; } }

		public static bool CanContinue() { return false; }

		// Only reached through an extension, and the configuration has none.
		public static void Continue() { }

		public static void LoadLevelByName(string levelName)
		{
			var level = activeConfiguration.FindLevelByName(levelName);
			if (level == null)
			{
				Debug.LogError("Level not found: " + levelName);
				return;
			}
			currentLevelName = level.name;
			currentGroupName = activeConfiguration.groups.First(g => g.id == level.groupId).name;
			arguments = level.arguments;
			Application.LoadLevel(level.sceneName);
		}

		public static bool HasNextInGroup(Type type) { return NextInGroup(type) != null; }

		public static void LoadNextInGroup(Type type) { LoadLevelByName(NextInGroup(type).name); }

		static MadLevelConfiguration.Level NextInGroup(Type type)
		{
			var current = activeConfiguration.FindLevelByName(currentLevelName);
			return activeConfiguration.levels
				.Where(l => current != null && l.groupId == current.groupId && l.type == type && l.order > current.order)
				.OrderBy(l => l.order)
				.FirstOrDefault();
		}
	}

	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed)
		{
			PlayerPrefs.SetInt(levelName + "_completed", completed ? 1 : 0);
		}
	}
}
