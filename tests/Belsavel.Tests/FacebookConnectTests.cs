using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.SocialSignOn;
using Belsavel.Social;
using Soomla.Profile;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Job 70: the player connects Facebook (the HUD's button reaches FacebookManager.Login); the
    /// Facebook login goes on to a sign-on of the game account with the server.
    /// </summary>
    [Collection("Unity engine")]
    public class FacebookConnectTests
    {
        const string kFacebookId = "1001";

        [Fact]
        public void ASignOnTheServerRefusesLogsOutOfFacebookAndIsNotTriedAgain()
        {
            StartWithFacebookAccount();
            var refused = new ResponseMessage { callResult = new CallResultMessage { errorMessage = new ErrorMessage("refused", 403) } };
            string failure = null;
            FacebookManager.LoginFailureCallback onFailed = (messageKey, userCancelled) => failure = messageKey;
            FacebookManager.OnLoginFailure += onFailed;
            try
            {
                using (var server = new GameServer(request => refused))
                {
                    FacebookManager.Instance.Login();
                    GameServer.RunFramesUntil(() => failure != null);
                }
            }
            finally
            {
                FacebookManager.OnLoginFailure -= onFailed;
            }
            Assert.Equal("FB:LOGIN:MESSAGE_FAILURE", failure);
            Assert.False(SoomlaProfile.IsLoggedIn(Provider.FACEBOOK));
            Assert.True(SocialSignOnManager.Instance.IsSocialSignOnDisabled("facebook", kFacebookId));
        }

        [Fact]
        public void ACallThatNeedsFacebookWhileLoggedOutLogsInFirstThenRuns()
        {
            EngineLoop.Reset();
            StartFacebook();
            bool answered = false;
            FacebookHelper.Instance.GetAllAppRequests(requests => answered = true, message => answered = true);
            Assert.True(SoomlaProfile.IsLoggedIn(Provider.FACEBOOK));
            // Made after the login, the call is answered (it fails: no social network is reached from here).
            Assert.True(answered);
        }

        // The game as it stands after login: the user's data loaded, no social sign-on kept, the
        // Facebook helper and the login linker running.
        static void StartWithFacebookAccount()
        {
            GameData.Load(("UserInfo", GameData.User(42, 7)));
            SocialSignOnManager.Instance.Initialize();
            new GameObject("FBLoginLinker").AddComponent<FBLoginLinker>();
            StartFacebook();
        }

        // The Facebook helper running; Facebook holds an account, not logged in.
        static void StartFacebook()
        {
            Assert.NotNull(FacebookHelper.Instance);
            EngineLoop.RunFrames(2, 0.02f);
            // Soomla reports that it is ready a frame after the helper has started listening.
            Assert.True(FacebookHelper.soomlaInitialized);
            SoomlaProfile.SetAccount(new UserProfile { Provider = Provider.FACEBOOK, ProfileId = kFacebookId, OriginalJSON = "{\"id\":\"1001\"}" });
        }
    }
}
