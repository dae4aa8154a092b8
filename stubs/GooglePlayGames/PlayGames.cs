// Stand-in for the Google Play Games plugin, a sign-in service that is not rebuilt: signing in
// always succeeds locally, achievement progress and steps are kept in memory, and the
// achievements screen is written to the console. The other plugin types are empty.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static PlayGamesPlatform instance;
		private readonly LocalUser user = new LocalUser();
		private readonly SortedDictionary<string, double> progress = new SortedDictionary<string, double>();
		private readonly SortedDictionary<string, int> steps = new SortedDictionary<string, int>();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			instance = instance ?? new PlayGamesPlatform();
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportProgress(string achievementID, double progressDone, Action<bool> callback)
		{
			if (user.authenticated)
			{
				progress[achievementID] = progressDone;
				Debug.Log("Achievement reported: " + achievementID + " " + progressDone + "%");
			}
			callback(user.authenticated);
		}

		public void IncrementAchievement(string achievementID, int stepsToIncrement, Action<bool> callback)
		{
			if (user.authenticated)
			{
				steps.TryGetValue(achievementID, out int done);
				steps[achievementID] = done + stepsToIncrement;
				Debug.Log("Achievement incremented: " + achievementID + " " + steps[achievementID] + " steps");
			}
			callback(user.authenticated);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Achievements:");
			foreach (var p in progress)
				Debug.Log("  " + p.Key + " " + p.Value + "%");
			foreach (var s in steps)
				Debug.Log("  " + s.Key + " " + s.Value + " steps");
		}

		public void SignOut()
		{
			user.authenticated = false;
			Debug.Log("Signed out of Google Play Games");
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}

	public enum CommonStatusCodes { }
	public enum ResponseStatus { }
	public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Events { public interface IEvent { } }
namespace GooglePlayGames.BasicApi.Multiplayer { public class Invitation { } public class TurnBasedMatch { } }
namespace GooglePlayGames.BasicApi.Nearby { public struct EndpointDetails { } }
namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }
namespace Com.Google.Android.Gms.Common.Api { public class Status { } public class GoogleApiClient { } public class PendingResult<R> { } }
namespace Com.Google.Android.Gms.Games.Stats { public interface PlayerStats { } public class Stats_LoadPlayerStatsResultObject { } }
