/*
 * Shared sign-in logic for a social gaming platform, kept in step with the social sign-on account
 * that SocialSignOnManager holds. Subclasses implement the abstract operations and call
 * AuthenticationStatusChanged when the platform sign-in state may have changed. That call compares
 * the platform's network id with the stored social id, then signs out of the network, reports
 * success or failure, or starts a network sign-in. Results go out through static events, and
 * Initialize subscribes handlers that dismiss the processing view on each of them. Instance always
 * creates a SocialPlatformUtilsAndroid on first use.
 */
using System;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Core.SocialSignOn;
using Belsavel.Core.API;

namespace Belsavel.Social
{
    public abstract class SocialPlatformUtils
    {
        /// <summary>
        /// The HandleSignIn and HandleAuthenticationChange failure paths pass false; only a sign-in
        /// response can pass a cancellation through.
        /// </summary>
        public delegate void SocialPlatformAuthenticationFailureCallback(bool userCancelled);

        private static SocialPlatformUtils _instance;

        private bool _initialized = false;

        // Did the user become signed out?
        private bool _wasAuthenticated;

        /// <summary>
        /// Each event starts with an empty handler, so raising it never throws when nobody has
        /// subscribed.
        /// </summary>
        public static event Action OnSocialPlatformAuthenticationStarted = () => {};
        public static event Action OnSocialPlatformAuthenticationSuccess = () => {};
        public static event SocialPlatformAuthenticationFailureCallback OnSocialPlatformAuthenticationFailure = (userCancelled) => {};
        public static event Action OnSocialPlatformSignOutSuccess = () => {};
        public static event Action OnSocialPlatformSignOutFailure = () => {};

        /// <summary>
        /// helper class the provide additional functionality for authentication
        /// </summary>
        protected ISocialPlatformAuthenticationHelper _authenticationHelper = new SocialPlatformAuthenticationHelper();

        public abstract void Authenticate(bool automatically = false);
        public abstract bool Authenticated();
        public abstract void ShowLeaderboardUI(string leaderboardName);
        public abstract void ReportScore(long highScore, string leaderboardName, Action<bool> callback);
        public abstract void UnlockAchievement(string achievementName, Action<bool> callback);
        public abstract void ShowAchievementUI();
        public abstract void SignOut(bool silently = false);
        public abstract string GetUserName();
        public abstract string GetNetworkName();

        public static SocialPlatformUtils Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SocialPlatformUtilsAndroid();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Order matters: HandleAuthenticationChange must read _wasAuthenticated as it was before
        /// this change, and only then is it refreshed from Authenticated(), which in Android also
        /// needs the ids to match.
        /// </summary>
        protected virtual void AuthenticationStatusChanged()
        {
            HandleAuthenticationChange();
            _wasAuthenticated = Authenticated();
        }

        /// <summary>
        /// Cases, with stored meaning the social id from SocialSignOnManager and network meaning
        /// GetNetworkId(). Stored set but network empty or different: sign out of the network. Both
        /// empty: re-enable social sign-on, and report sign-out success if the user was
        /// authenticated before. Otherwise, if sign-on is disabled for this network and id, report
        /// a failure; if not, go on to HandleSignIn.
        /// </summary>
        protected void HandleAuthenticationChange()
        {
            string networkName = GetNetworkName();
            string socialId = SocialSignOnManager.Instance.GetSocialId(networkName);
            bool hasSocialViprId = (string.IsNullOrEmpty(socialId) == false);

            string networkId = GetNetworkId();
            bool networkIsNull = string.IsNullOrEmpty(networkId);
            bool pubIdIsDifferent = (networkIsNull == false) && (networkId.Equals(socialId) == false);

            if (hasSocialViprId) 
            {
                if(networkIsNull || pubIdIsDifferent)
                {
                    if (networkIsNull) 
                    {
                        JalneLioSocialSignOnTracker.TrackSocialSignOnEvent(false, "loginFlow", null, "HandleAuthenticationChange", "social platform logout");
                    }
                    else if (pubIdIsDifferent)
                    {
                        JalneLioSocialSignOnTracker.TrackSocialSignOnEvent(false, "loginFlow", null, "HandleAuthenticationChange", "social platform credential change");
                    }

                    // The result arrives in DidLogoutOfSocialPlatform; returning keeps
                    // HandleSignIn from running in this pass.
                    SocialSignOnManager.Instance.SignOutOfNetwork(networkName, DidLogoutOfSocialPlatform);
                    return;
                }
            }

            if (hasSocialViprId == false && networkIsNull) 
            {
                JalneLioSocialSignOnTracker.TrackSocialSignOnEvent(false, "loginFlow", null, "HandleAuthenticationChange", "cleared social platform credentials");

                SocialSignOnManager.Instance.EnableSocialSignOn(networkName);
                
                if (_wasAuthenticated == true) 
                {
                    OnSocialPlatformSignOutSuccess();
                    ProcessingViewController.Dismiss();
                    return;
                }
            }
            else if (SocialSignOnManager.Instance.IsSocialSignOnDisabled(GetNetworkName(), GetNetworkId()))
            {
                OnSocialPlatformAuthenticationFailure(false);
                ProcessingViewController.Dismiss();
                
                return;
            }

            HandleSignIn();
        }

        /// <summary>
        /// SignOut(true) skips the dialog. In SocialPlatformUtilsAndroid it runs
        /// AuthenticationStatusChanged again before _wasAuthenticated is cleared here.
        /// </summary>
        protected void DidLogoutOfSocialPlatform(bool success, ResponseMessage response) 
        {
            if (success == true) 
            {
                SignOut(true);
                _wasAuthenticated = false;

                OnSocialPlatformSignOutSuccess();
            } 
            else 
            {
                OnSocialPlatformSignOutFailure();
            }
        }

        /// <summary>
        /// If the platform state has not changed since the last check and the stored social id
        /// already equals the network id, success is reported without calling SocialSignOnManager.
        /// Otherwise a platform-authenticated user is signed in to the network, with the result
        /// going to DidSignInToSocialPlatform, and an unauthenticated one is reported as a
        /// non-cancelled failure.
        /// </summary>
        protected void HandleSignIn()
        {
            bool newlyAuthenticated = IsSocialPlatformAuthenticated();

            string socialId = SocialSignOnManager.Instance.GetSocialId(GetNetworkName());
            if (newlyAuthenticated == _wasAuthenticated && string.IsNullOrEmpty(socialId) == false && GetNetworkId().Equals(socialId)) 
            {
                OnSocialPlatformAuthenticationSuccess();
                return;
            }

            if (newlyAuthenticated == true)
            {
                SocialSignOnManager.Instance.SignInToNetwork(GetNetworkName(), GetNetworkId(), DidSignInToSocialPlatform, null);
            } 
            else 
            {
                OnSocialPlatformAuthenticationFailure(false);
            }
        }

        protected virtual void DidSignInToSocialPlatform(bool success, ResponseMessage response, bool userCancelled) 
        {
            if (success == true) 
            {
                OnSocialPlatformAuthenticationSuccess();
            } 
            else 
            {
                OnSocialPlatformAuthenticationFailure(userCancelled);
            }
        }

        /// <summary>
        /// HandleAuthenticationChange treats an empty id as a platform logout.
        /// </summary>
        public virtual string GetNetworkId()
        {
            return UnityEngine.Social.localUser.id;
        }

        /// <summary>
        /// The guard stops repeated calls from subscribing the dismiss handlers more than once.
        /// </summary>
        public virtual void Initialize()
        {
            if (_initialized == true)
            {
                return;
            }

            _initialized = true;

            OnSocialPlatformAuthenticationSuccess += HandleAuthenticationStatusChangeCompleted;
            OnSocialPlatformAuthenticationFailure += HandleAuthenticationFailure;
            OnSocialPlatformSignOutSuccess += HandleAuthenticationStatusChangeCompleted;
            OnSocialPlatformSignOutFailure += HandleAuthenticationStatusChangeCompleted;
        }

        private void HandleAuthenticationStatusChangeCompleted() 
        {
            ProcessingViewController.Dismiss();
        }

        private void HandleAuthenticationFailure(bool userCancelled) 
        {
            HandleAuthenticationStatusChangeCompleted();
        }

        /// <summary>
        /// Null is ignored, so a helper is always set. The old helper is cleaned up only when a
        /// different instance replaces it, so passing the current helper again leaves it usable.
        /// </summary>
        public void SetSocialPlatformAuthenticationHelper(ISocialPlatformAuthenticationHelper authenticationHelper)
        {
            if (authenticationHelper == null)
            {
                // Don't set the helper to nil
                return;
            }

            if (object.ReferenceEquals(_authenticationHelper, authenticationHelper) == false)
            {
                _authenticationHelper.Cleanup();
            }

            _authenticationHelper = authenticationHelper;
        }

        protected virtual void DidStartAuthentication()
        {
            OnSocialPlatformAuthenticationStarted();
        }

        /// <summary>
        /// Android checks this before every automatic attempt, including its one retry after a
        /// failure.
        /// </summary>
        protected virtual bool CanAuthenticateAutomatically()
        {
            return _authenticationHelper.CanAuthenticateAutomatically();
        }

        /// <summary>
        /// Raw platform state, without the id match that Android's Authenticated adds.
        /// </summary>
        protected virtual bool IsSocialPlatformAuthenticated()
        {
            return UnityEngine.Social.localUser.authenticated;
        }
    }
}
