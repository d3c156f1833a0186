// Stands in for the Soomla Profile SDK (Soomla.Profile): the handlers through which SoomlaProfile
// answers its calls; callers add and remove theirs with += and -=.
using System;
using System.Collections.Generic;

namespace Soomla.Profile
{
    /// <summary>
    /// Nothing in this stub ever invokes these handlers, so subscribers are never called. In the
    /// Soomla SDK, ProfileEvents receives results from the native provider and invokes the matching
    /// handler.
    /// </summary>
    public static class ProfileEvents
    {
        public static Action OnSoomlaProfileInitialized = delegate { };
        public static Action<UserProfile, string> OnLoginFinished = delegate { };
        public static Action<Provider, string, string> OnLoginFailed = delegate { };
        public static Action<Provider, string> OnLoginCancelled = delegate { };
        public static Action<Provider> OnLogoutFinished = delegate { };
        public static Action<Provider, string> OnLogoutFailed = delegate { };
        public static Action<Provider, SocialPageData<UserProfile>, string> OnGetContactsFinished = delegate { };
        public static Action<Provider, string, bool, string> OnGetContactsFailed = delegate { };
        public static Action<Provider, SocialPageData<UserProfile>, string> OnGetInvitableContactsFinished = delegate { };
        public static Action<Provider, string, bool, string> OnGetInvitableContactsFailed = delegate { };
        public static Action<Provider, int, string, List<string>> OnAddAppRequestFinished = delegate { };
        public static Action<Provider, int, string> OnAddAppRequestFailed = delegate { };
        public static Action<Provider> OnAppInviteFinished = delegate { };
        public static Action<Provider, string> OnAppInviteFailed = delegate { };
        public static Action<Provider> OnAppInviteCanceled = delegate { };
        public static Action<Provider, IDictionary<string, object>> OnGetAppLinkFinished = delegate { };
        public static Action<Provider, string> OnGetAppLinkFailed = delegate { };
        public static Action<Provider, IDictionary<string, object>> OnFetchDeferredAppLinkDataFinished = delegate { };
        public static Action<Provider, string> OnFetchDeferredAppLinkDataFailed = delegate { };
        public static Action<Provider, string> OnRequestNewReadPermissonFinished = delegate { };
        public static Action<Provider, string, string> OnRequestNewReadPermissonFailed = delegate { };
        public static Action<Provider, int, List<string>, Dictionary<string, string>> OnRemoveAppRequestsFinished = delegate { };
        public static Action<Provider, string, List<string>, Dictionary<string, string>> OnRemoveAppRequestsFromUserIdFinished = delegate { };
        public static Action<Provider, string, string> OnRemoveAppRequestsFromUserIdFailed = delegate { };
        public static Action<Provider, string, JSONObject> OnGetAppRequestFinished = delegate { };
        public static Action<Provider, string, string> OnGetAppRequestFailed = delegate { };
        public static Action<Provider, List<JSONObject>> OnGetAllAppRequestsFinished = delegate { };
        public static Action<Provider, string> OnGetAllAppRequestsFailed = delegate { };
    }
}
