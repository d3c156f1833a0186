using System;
using Belsavel.Core.API;
using Belsavel.Core.SocialSignOn;

namespace Belsavel.Core
{
    /// <summary>
    /// Signs the game account on and off with the player's Facebook account: it keeps the profile
    /// and token of the Facebook login for the sign-in, which sends them with the app requests
    /// waiting for the player.
    /// </summary>
    public class FacebookSocialSignOnHelper
    {
        public const string kNetworkName = "facebook";

        private static FacebookSocialSignOnHelper _instance;

        private FacebookSignInParametersMessage _signInParameters;

        /// <summary>
        /// Sent with the next sign-in, then dropped.
        /// </summary>
        public string appRequests;

        public static FacebookSocialSignOnHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FacebookSocialSignOnHelper();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The profile goes to the server encrypted, as in the Facebook login.
        /// </summary>
        public void StoreParameters(Soomla.Profile.UserProfile profile, string accessToken)
        {
            _signInParameters = new FacebookSignInParametersMessage();
            _signInParameters.fbuid = profile.ProfileId;
            _signInParameters.fbProfile = EncryptRSA.Encrypt(profile.OriginalJSON);
            _signInParameters.facebookAccessToken = accessToken;
        }

        public bool IsSignedIn()
        {
            return !string.IsNullOrEmpty(SocialSignOnManager.Instance.GetSocialId(kNetworkName));
        }

        public void UpdateProfile(string profileJson)
        {
            var message = new UpdateSocialProfileMessage();
            message.socialProfile = EncryptRSA.Encrypt(profileJson);
            StormAPI.Instance.PerformRequest(message);
        }

        /// <summary>
        /// Fails at once, with no request, when no Facebook login has been stored.
        /// </summary>
        public void SignIn(Action<bool, ResponseMessage, bool> callback)
        {
            if (_signInParameters == null)
            {
                callback(false, null, false);
                return;
            }
            _signInParameters.appRequests = appRequests;
            var parameters = new SocialNetworkSignInParametersMessage();
            parameters.facebook = _signInParameters;
            SocialSignOnManager.Instance.SignInToNetwork(kNetworkName, _signInParameters.fbuid, callback, parameters);
        }

        public void HandleSignInResult(bool success, ResponseMessage response)
        {
            if (success)
            {
                appRequests = null;
            }
        }

        /// <summary>
        /// A silent sign-out follows a sign-in the server refused, so there is nothing to undo on
        /// the server and it succeeds at once; so does one while not signed in.
        /// </summary>
        public void SignOut(Action<bool, ResponseMessage> callback, bool silent)
        {
            if (silent || !IsSignedIn())
            {
                callback(true, null);
                return;
            }
            SocialSignOnManager.Instance.SignOutOfNetwork(kNetworkName, callback);
        }

        public void HandleSignOutResult(bool success, ResponseMessage response)
        {
            if (success)
            {
                _signInParameters = null;
            }
        }
    }
}
