// Stands in for the Google Play Games plugin (GooglePlayGames): sign-in to Google Play Games. No
// Google account is on this device, so authentication fails and no one is ever signed in.
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        /// <summary>
        /// The configuration holds only defaults, which change nothing here.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        /// <summary>
        /// Nothing else answers for the platform here: callers reach it through Instance.
        /// </summary>
        public static void Activate()
        {
        }

        public void Authenticate(Action<bool> callback, bool silent)
        {
            callback(false);
        }

        /// <summary>
        /// No one is signed in, so there is no leaderboard to show.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardId)
        {
        }

        /// <summary>
        /// No one is signed in, so there is no one to sign out.
        /// </summary>
        public void SignOut()
        {
        }
    }
}
