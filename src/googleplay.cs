using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;


public class googleplay : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				// The plugin must be initialized and activated before Social.localUser is used,
				// otherwise Social points at the default platform.
				PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build ();
				PlayGamesPlatform.InitializeInstance (config);
				// recommended for debugging:
				PlayGamesPlatform.DebugLogEnabled = true;
				// Activate the Google Play Games platform
				PlayGamesPlatform.Activate ();
				
				// Sign-in result is ignored; the same log line is written whether or not
				// authentication succeeded.
				Social.localUser.Authenticate ((bool success) => {
						Debug.Log ("android logged");
				});
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
