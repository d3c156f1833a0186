using System;
using System.Collections.Generic;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{
    /// <summary>
    /// Keeps which social network accounts the game account is signed on with, network name to
    /// account id, and signs on and off through the game server. The server's list comes with every
    /// login; a copy is kept on the device for the logins before it. An account id whose sign-on
    /// the server refused is not tried again until sign-on is enabled for its network.
    /// </summary>
    public class SocialSignOnManager
    {
        public delegate void SelectUserProfileCallback(ISocialUserProfile selectedProfile);

        private const string kSocialIdsPlayerPrefsKey = "SocialSignOnSocialIds";
        private const string kDisabledPlayerPrefsKey = "SocialSignOnDisabled";
        private const string kDisabledSeparator = ":";

        private static SocialSignOnManager _instance;

        private Dictionary<string, string> _socialIds = new Dictionary<string, string>();
        private List<string> _disabled = new List<string>();

        public static SocialSignOnManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SocialSignOnManager();
                }
                return _instance;
            }
        }

        public void Initialize()
        {
            var storedSocialIds = PlayerPrefsX.GetProtobufMessage<StringToStringDictionaryMessage>(kSocialIdsPlayerPrefsKey);
            _socialIds = (storedSocialIds == null || storedSocialIds.data == null) ? new Dictionary<string, string>() : storedSocialIds.data;
            _disabled = new List<string>(PlayerPrefsX.GetStringArray(kDisabledPlayerPrefsKey));

            LoginController.OnLoginSuccess -= HandleLoginSuccess;
            LoginController.OnLoginSuccess += HandleLoginSuccess;
        }

        /// <summary>
        /// The login tells the server which accounts this device is signed on with.
        /// </summary>
        public void SetSocialSignOnFieldsForLogin(LoginMessage message)
        {
            message.socialIds = new StringToStringDictionaryMessage();
            message.socialIds.data = new Dictionary<string, string>(_socialIds);
        }

        /// <summary>
        /// Null when the game account is not signed on with the network.
        /// </summary>
        public string GetSocialId(string networkName)
        {
            string socialId;
            _socialIds.TryGetValue(networkName, out socialId);
            return socialId;
        }

        public bool IsSocialSignOnDisabled(string networkName, string networkId)
        {
            return _disabled.Contains(networkName + kDisabledSeparator + networkId);
        }

        public void EnableSocialSignOn(string networkName)
        {
            if (_disabled.RemoveAll(entry => entry.StartsWith(networkName + kDisabledSeparator)) > 0)
            {
                PlayerPrefsX.SetStringArray(kDisabledPlayerPrefsKey, _disabled.ToArray());
            }
        }

        /// <summary>
        /// Signs the game account on with the network account, sending a login that carries the
        /// account id and the network's sign-in parameters.
        /// </summary>
        public void SignInToNetwork(string networkName, string networkId, Action<bool, ResponseMessage, bool> callback, SocialNetworkSignInParametersMessage signInParameters)
        {
            var message = new SocialSignInMessage();
            message.loginMessage = new LoginMessage().Initialize();
            message.loginMessage.socialIds.data[networkName] = networkId;
            message.loginMessage.signinParameters = signInParameters;

            CrashReporterController.Instance.LeaveBreadcrumb("SocialSignOnManager#SignInToNetwork " + networkName);
            StormAPI.Instance.PerformRequest(message, new RequestObserver(
                response =>
                {
                    Dictionary<string, string> signedOn = response.GetSocialIdsWithSocialAccountFromSocialSignInResponse();
                    string socialId;
                    _socialIds[networkName] = signedOn.TryGetValue(networkName, out socialId) ? socialId : networkId;
                    SaveSocialIds();
                    EnableSocialSignOn(networkName);
                    callback(true, response, false);
                },
                response =>
                {
                    _disabled.Add(networkName + kDisabledSeparator + networkId);
                    PlayerPrefsX.SetStringArray(kDisabledPlayerPrefsKey, _disabled.ToArray());
                    callback(false, response, false);
                }));
        }

        public void SignOutOfNetwork(string networkName, Action<bool, ResponseMessage> callback)
        {
            var message = new SocialSignOutMessage();
            message.socialIds = new StringToStringDictionaryMessage();
            message.socialIds.data[networkName] = GetSocialId(networkName);

            CrashReporterController.Instance.LeaveBreadcrumb("SocialSignOnManager#SignOutOfNetwork " + networkName);
            StormAPI.Instance.PerformRequest(message, new RequestObserver(
                response =>
                {
                    _socialIds.Remove(networkName);
                    SaveSocialIds();
                    if (response.UserReloadedFromSocialSignOutResponseMessage())
                    {
                        CrashReporterController.Instance.LeaveBreadcrumb("SocialSignOnManager#SignOutOfNetwork user reloaded");
                    }
                    callback(true, response);
                },
                response => callback(false, response)));
        }

        /// <summary>
        /// A login reply with no login result leaves the kept list as it is.
        /// </summary>
        private void HandleLoginSuccess(IAPIRequest request, ResponseMessage response)
        {
            bool hasLoginResult = response.callResult != null && response.callResult.returnMessage != null
                && response.callResult.returnMessage.GetContainedMessage() is LoginResponseMessage;
            if (!hasLoginResult)
            {
                return;
            }
            _socialIds = new Dictionary<string, string>(response.GetSocialIdsWithSocialAccountFromLoginResponseMessage());
            SaveSocialIds();
        }

        private void SaveSocialIds()
        {
            var message = new StringToStringDictionaryMessage();
            message.data = new Dictionary<string, string>(_socialIds);
            PlayerPrefsX.SetProtobufMessage(kSocialIdsPlayerPrefsKey, message);
        }

        private class RequestObserver : IAPIRequestObserver
        {
            private Action<ResponseMessage> _onSuccess;
            private Action<ResponseMessage> _onError;

            public RequestObserver(Action<ResponseMessage> onSuccess, Action<ResponseMessage> onError)
            {
                _onSuccess = onSuccess;
                _onError = onError;
            }

            public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
            {
                _onSuccess(response);
            }

            public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
            {
                _onError(response);
            }
        }
    }
}
