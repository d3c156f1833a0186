/*
 * Google Play Games implementation: Initialize activates Play Games, and achievements,
 * leaderboards and scores go through Unity's Social API. Authenticate starts a native sign-in
 * along with a timeout coroutine. Whichever finishes first clears _authenticating, and the other
 * is then stopped or ignored. A failed first attempt may be retried once automatically. Attempts
 * that are not retried, and SignOut, end in the base AuthenticationStatusChanged.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using System.Collections;
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine;
using Belsavel.Core.SocialSignOn;
using Belsavel.Core.API;

namespace Belsavel.Social
{
    public class SocialPlatformUtilsAndroid : SocialPlatformUtils
    {
        private bool _initialized = false;

        /// <summary>
        /// Set from the start of an attempt until HandleAuthentication. It blocks overlapping
        /// attempts and causes a native result that arrives after a timeout to be dropped.
        /// </summary>
        private bool _authenticating = false;

        /// <summary>
        /// Passed to Play Games as the silent flag. It is only ever set to false, on the first
        /// retry, so one instance retries at most once.
        /// </summary>
        private bool _attemptSilentLogin = true;

        public SocialPlatformUtilsAndroid()
        {
        }

        /// <summary>
        /// Runs base.Initialize first so the dismiss handlers are in place, then activates Play
        /// Games with a default configuration.
        /// </summary>
        public override void Initialize()
        {
            if (_initialized == true)
            {
                return;
            }

            _initialized = true;

            base.Initialize();

            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
            PlayGamesPlatform.InitializeInstance(config);

            // Activate the Google Play Games platform
            PlayGamesPlatform.Activate();
        }

        /// <summary>
        /// Returns early when the ids already match, when an attempt is running, or when the helper
        /// forbids an automatic attempt. Only user-started attempts show the processing dialog.
        /// </summary>
        public override void Authenticate(bool automatically = false)
        {
            if (Authenticated() == true)
            {
                return;
            }

            if (_authenticating == true)
            {
                return;
            }

            if (automatically == true && CanAuthenticateAutomatically() == false)
            {
                return;
            }

            _authenticating = true;

            if (automatically == false)
            {
                ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
            }

            this.DidStartAuthentication();

            // Start a coroutine that detects authentication timeout
            CoroutineHelper coroutine = CoroutineHelper.StartCoroutine(AuthenticateTimeout());

            
            // Initiate Native Auth
            PlayGamesPlatform.Instance.Authenticate((bool success) =>
            {
                // Stopping the timer keeps it from handling this attempt again. If the timer fired
                // first, _authenticating is already false and this result is dropped.
                coroutine.Stop();

                if (_authenticating == true)
                {
                    HandleAuthentication(success);
                }

            }, _attemptSilentLogin);
        }

        /// <summary>
        /// endTime truncates Time.time to whole seconds: at 12.7 with a timeout of 30 it is 42, so
        /// the wait ends when Time.time reaches 43. The platform state at that moment is then
        /// reported as timed out, which rules out a retry.
        /// </summary>
        private IEnumerator AuthenticateTimeout()
        {
            long endTime = (long)Time.time + GameContextModel<Belsavel.Core.AppConstants.ISharedConstants, Belsavel.Core.AppConstants.SharedConstants>.Instance.SocialPlatformAuthenticateTimeOut;

            while ((long)Time.time <= endTime)
            {
                yield return null;
            }

            HandleAuthentication(UnityEngine.Social.localUser.authenticated, true);
        }

        /// <summary>
        /// The retry passes automatically as true, so no dialog is shown, and passes false as the
        /// silent flag.
        /// </summary>
        private void HandleAuthentication(bool success, bool timedOut = false)
        {
            _authenticating = false;

            // if authentication fails via PlayGamesPlatform.Instance.Authenticate and silent signin had not been attempted yet
            // silently attempt a signin
            // loop until success or automatic authentication fails
            if (success == false && _attemptSilentLogin == true && timedOut == false && CanAuthenticateAutomatically() == true)
            {
                _attemptSilentLogin = false;

                Authenticate(true);
            }
            else
            {
                AuthenticationStatusChanged();
            }
        }

        /// <summary>
        /// A platform user with id A while the stored social id is B, or none is stored, gives
        /// false. Authenticate then still proceeds, and the gated features stay closed.
        /// </summary>
        public override bool Authenticated()
        {
            if (IsSocialPlatformAuthenticated() == false)
            {
                return false;
            }

            // check for mismatched accounts 
            string socialId = SocialSignOnManager.Instance.GetSocialId(GetNetworkName());
            string pubId = GetNetworkId();

            if (string.IsNullOrEmpty(socialId) || string.IsNullOrEmpty(pubId) || socialId.Equals(pubId) == false) 
            {
                return false;
            }

            return true;
        }

        public override void ShowLeaderboardUI(string leaderboardName)
        {
            if (Authenticated() == false)
            {
                return;
            }

            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardName);
        }

        /// <summary>
        /// When leaderboardName is null or the user is not authenticated, the method returns
        /// without ever invoking callback.
        /// </summary>
        public override void ReportScore(long highScore, string leaderboardName, Action<bool> callback)
        {
            if (leaderboardName == null)
            {
                return;
            }

            if (Authenticated() == false)
            {
                return;
            }

            UnityEngine.Social.ReportScore(highScore, leaderboardName, callback);
        }

        /// <summary>
        /// In Unity's Social API, progress 100 means fully achieved. When the user is
        /// unauthenticated, callback is never invoked.
        /// </summary>
        public override void UnlockAchievement(string achievementName, Action<bool> callback)
        {
            if (Authenticated() == false)
            {
                return;
            }

            UnityEngine.Social.ReportProgress(achievementName, 100.0d, callback);
        }

        public override void ShowAchievementUI()
        {
            if (Authenticated() == false)
            {
                return;
            }

            UnityEngine.Social.ShowAchievementsUI();
        }

        /// <summary>
        /// Authenticated is not checked. A dialog shown here is left to the Dismiss calls and
        /// handlers reached from AuthenticationStatusChanged.
        /// </summary>
        public override void SignOut(bool silently = false)
        {
            if (silently == false)
            {
                ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
            }

            PlayGamesPlatform.Instance.SignOut();

            AuthenticationStatusChanged();
        }

        public override string GetUserName()
        {
            if (Authenticated() == false)
            {
                return null;
            }
            
            return UnityEngine.Social.localUser.userName;
        }

        /// <summary>
        /// Key for every SocialSignOnManager call made for this platform.
        /// </summary>
        public override string GetNetworkName()
        {
            return "googleplay";
        }
    }
}
