// Stands in for the Soomla Profile SDK (Soomla.Profile): sign-in to social networks. No network
// is reached. Login signs in only an account that a test has set with SetAccount; without one it
// fails, and the user stays logged out. The contacts are those a test has set with SetContacts;
// without them, and for the logged-out user, they fail. Other calls that would need the network
// fail through their events. Initialization is reported a frame later, as the SDK reports it once it is ready.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Profile
{
    public static class SoomlaProfile
    {
        const string kNotLoggedIn = "Not logged in";
        const string kNoNetwork = "No social network is reached from here";

        static UserProfile _account;
        static bool _loggedIn;
        static List<UserProfile> _contacts;
        static List<UserProfile> _invitableContacts;
        static readonly HashSet<string> _readPermissions = new HashSet<string>();

        /// <summary>
        /// For tests only: the account Login signs in; null takes it away and logs out.
        /// </summary>
        public static void SetAccount(UserProfile account)
        {
            _account = account;
            _loggedIn = false;
            _readPermissions.Clear();
        }

        /// <summary>
        /// For tests only: the account's friends who play the game (GetContacts) and those who can be
        /// invited to it (GetInvitableContacts); null takes them away.
        /// </summary>
        public static void SetContacts(List<UserProfile> contacts, List<UserProfile> invitableContacts)
        {
            _contacts = contacts;
            _invitableContacts = invitableContacts;
        }

        public static void Initialize()
        {
            // The SDK's, not a scene's: a scene loaded before the next frame does not take it.
            var initializer = new GameObject("SoomlaProfile");
            UnityEngine.Object.DontDestroyOnLoad(initializer);
            initializer.AddComponent<Initializer>();
        }

        public static bool IsLoggedIn(Provider provider)
        {
            return _loggedIn;
        }

        public static UserProfile S8GetStoredUserProfile(Provider provider)
        {
            return _loggedIn ? _account : null;
        }

        public static void Login(Provider provider, string payload)
        {
            if (_account == null)
            {
                ProfileEvents.OnLoginFailed(provider, "No account to log in with", payload);
                return;
            }
            _loggedIn = true;
            ProfileEvents.OnLoginFinished(_account, payload);
        }

        public static void Logout(Provider provider)
        {
            _loggedIn = false;
            _readPermissions.Clear();
            ProfileEvents.OnLogoutFinished(provider);
        }

        public static bool HasReadPermission(Provider provider, string permission)
        {
            return _loggedIn && _readPermissions.Contains(permission);
        }

        /// <summary>
        /// A logged-in user grants what is asked; a logged-out one cannot.
        /// </summary>
        public static void RequestNewReadPermission(Provider provider, string permission)
        {
            if (!_loggedIn)
            {
                ProfileEvents.OnRequestNewReadPermissonFailed(provider, permission, kNotLoggedIn);
                return;
            }
            _readPermissions.Add(permission);
            ProfileEvents.OnRequestNewReadPermissonFinished(provider, permission);
        }

        /// <summary>
        /// The whole list comes as one page.
        /// </summary>
        public static void GetContacts(Provider provider, bool fromStart, string payload)
        {
            if (!_loggedIn || _contacts == null)
            {
                ProfileEvents.OnGetContactsFailed(provider, FailureMessage(), fromStart, payload);
                return;
            }
            ProfileEvents.OnGetContactsFinished(provider, new SocialPageData<UserProfile> { PageData = new List<UserProfile>(_contacts) }, payload);
        }

        public static void GetInvitableContacts(Provider provider, bool fromStart, string payload)
        {
            if (!_loggedIn || _invitableContacts == null)
            {
                ProfileEvents.OnGetInvitableContactsFailed(provider, FailureMessage(), fromStart, payload);
                return;
            }
            ProfileEvents.OnGetInvitableContactsFinished(provider, new SocialPageData<UserProfile> { PageData = new List<UserProfile>(_invitableContacts) }, payload);
        }

        public static void AddAppRequest(Provider provider, int internalRequestId, string message, string[] requestees, string extraData, string dialogTitle)
        {
            ProfileEvents.OnAddAppRequestFailed(provider, internalRequestId, FailureMessage());
        }

        public static void AddAppInvite(Provider provider, Uri appLinkUrl, Uri previewImageUrl)
        {
            ProfileEvents.OnAppInviteFailed(provider, FailureMessage());
        }

        public static void GetAppRequest(Provider provider, string requestId)
        {
            ProfileEvents.OnGetAppRequestFailed(provider, requestId, FailureMessage());
        }

        public static void GetAllAppRequest(Provider provider)
        {
            ProfileEvents.OnGetAllAppRequestsFailed(provider, FailureMessage());
        }

        /// <summary>
        /// Every id comes back in the failed list.
        /// </summary>
        public static void RemoveAppRequests(Provider provider, int internalRequestId, string[] requestIds)
        {
            var failed = new Dictionary<string, string>();
            foreach (string requestId in requestIds)
            {
                failed[requestId] = FailureMessage();
            }
            ProfileEvents.OnRemoveAppRequestsFinished(provider, internalRequestId, new List<string>(), failed);
        }

        public static void RemoveAppRequestsFromUserId(Provider provider, string requester)
        {
            ProfileEvents.OnRemoveAppRequestsFromUserIdFailed(provider, requester, FailureMessage());
        }

        public static void GetAppLink(Provider provider)
        {
            ProfileEvents.OnGetAppLinkFailed(provider, FailureMessage());
        }

        public static void FetchDeferredAppLinkData(Provider provider)
        {
            ProfileEvents.OnFetchDeferredAppLinkDataFailed(provider, FailureMessage());
        }

        /// <summary>
        /// No analytics service is reached: the event goes nowhere.
        /// </summary>
        public static void LogAppEvent(Provider provider, string eventName, float? valueToSum, Dictionary<string, object> parameters)
        {
        }

        static string FailureMessage()
        {
            return _loggedIn ? kNoNetwork : kNotLoggedIn;
        }

        // Raises the initialized event from its Start, on the frame after Initialize, then goes.
        class Initializer : MonoBehaviour
        {
            void Start()
            {
                ProfileEvents.OnSoomlaProfileInitialized();
                Destroy(gameObject);
            }
        }
    }
}
