// Stand-in of Game Center (a sign-in service, not rebuilt): Social signs in the local player, keeps what the
// game reports and answers its callbacks; the native screens are only printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.StandIn;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement { string id { get; } double percentCompleted { get; } }

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value) => Engine.Note($"[game center] achievement banner {(value ? "on" : "off")}");
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Engine.Note("[game center] local player signed in");
				callback(true);
			}
		}

		static LocalUser user = new LocalUser();
		/// <summary>What the game reported: "score Total 12345", "progress Occupy 100".</summary>
		public static readonly List<string> Reported = new List<string>();

		public static ILocalUser localUser => user;
		public static void ReportScore(long score, string board, Action<bool> callback) => Report($"score {board} {score}", callback);
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Report($"progress {achievementID} {progress}", callback);
		public static void ShowLeaderboardUI() => Engine.Note("[game center] leaderboard shown");
		public static void ShowAchievementsUI() => Engine.Note("[game center] achievements shown");

		static void Report(string what, Action<bool> callback)
		{
			Reported.Add(what);
			callback(user.authenticated);
		}
		internal static void Reset() { user = new LocalUser(); Reported.Clear(); }
	}
}
