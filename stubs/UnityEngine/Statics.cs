// Stand-in for Unity's static services (Time, Input, Screen, Debug, Application, PlayerPrefs,
// Resources, SceneManager, Social): in memory, fed and advanced by Engine and the host.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>The touches the host set for this frame.</summary>
		public static Touch[] touches { get; internal set; } = new Touch[0];
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	/// <summary>Returns what the host registered under a path with Engine.RegisterResource.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path, Type systemTypeInstance)
		{
			return assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	/// <summary>Hands every call on to the active platform, at first one that nobody is signed in to.</summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new SignedOut();

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

		internal class SignedOut : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
			public void ShowAchievementsUI() { }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene replaces the loaded one at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScenes.Add(sceneName); }

		/// <summary>A scene that is not loaded cannot be unloaded, nor can the one loaded scene.</summary>
		public static bool UnloadScene(string sceneName)
		{
			if (!GetSceneByName(sceneName).isLoaded)
				throw new ArgumentException("Scene to unload is invalid");
			return false;
		}

		public static Scene GetSceneByName(string name) { return new Scene { isLoaded = name == Application.loadedLevelName }; }
	}

	public struct Scene
	{
		public bool isLoaded { get; internal set; }
	}
}
