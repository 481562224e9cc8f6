// Stand-in for Google Play Games, a sign-in service that these machines don't have: the platform is set
// up and activated as Social's, and it answers every sign-in and report with false.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {

	public class PlayGamesClientConfiguration {

		public class Builder {
			public PlayGamesClientConfiguration Build () {
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled;

		public static void InitializeInstance (PlayGamesClientConfiguration configuration) {
			instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate () {
			Social.Active = instance ??= new PlayGamesPlatform();
			return instance;
		}

		public ILocalUser localUser => this;

		public void Authenticate (Action<bool> callback) {
			callback(false);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			callback(false);
		}
	}
}
