// A small working replacement for the level-manager asset (outside code that can't be had): a
// configuration of groups and levels, loading a level by name with its arguments, the next level
// of a group, and completion saved in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type { Other, Level }

		public static MadLevelConfiguration activeConfiguration;
		public static string arguments;
		public static string currentLevelName;
		public static string currentGroupName;

		/// <summary>Levels here have no extensions, so there is never one to continue.</summary>
		public static bool hasExtension { get { return false; } }

		public static bool CanContinue()
		{
			return hasExtension;
		}

		public static void Continue()
		{
			throw new InvalidOperationException("the level has no extension to continue");
		}

		public static void LoadLevelByName(string name)
		{
			MadLevelConfiguration.Level level = activeConfiguration.FindLevelByName(name);
			currentLevelName = level.name;
			currentGroupName = activeConfiguration.groups.First(g => g.id == level.groupId).name;
			arguments = level.arguments;
			SceneManager.LoadScene(level.sceneName);
		}

		public static bool HasNextInGroup(Type type)
		{
			return NextInGroup(type) != null;
		}

		public static void LoadNextInGroup(Type type)
		{
			LoadLevelByName(NextInGroup(type).name);
		}

		static MadLevelConfiguration.Level NextInGroup(Type type)
		{
			MadLevelConfiguration.Level current = activeConfiguration.FindLevelByName(currentLevelName);
			return activeConfiguration.levels
				.Where(l => l.groupId == current.groupId && l.type == type && l.order > current.order)
				.OrderBy(l => l.order)
				.FirstOrDefault();
		}
	}

	public class MadLevelConfiguration
	{
		public readonly List<Group> groups = new List<Group>();
		public readonly List<Level> levels = new List<Level>();

		public Level FindLevelByName(string name)
		{
			return levels.FirstOrDefault(l => l.name == name);
		}

		public Group FindGroupByName(string name)
		{
			return groups.FirstOrDefault(g => g.name == name);
		}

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
	}

	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed)
		{
			PlayerPrefs.SetInt("completed " + levelName, completed ? 1 : 0);
		}
	}
}
