// Stand-in of Game Center (a sign-in service, not rebuilt): Social signs in the local player and answers the
// callbacks of what the game reports; the native screens are only printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.StandIn;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement { }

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

		public static ILocalUser localUser => user;
		public static void ReportScore(long score, string board, Action<bool> callback) => callback(user.authenticated);
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(user.authenticated);
		public static void ShowLeaderboardUI() => Engine.Note("[game center] leaderboard shown");
		public static void ShowAchievementsUI() => Engine.Note("[game center] achievements shown");

		internal static void Reset() => user = new LocalUser();
	}
}
