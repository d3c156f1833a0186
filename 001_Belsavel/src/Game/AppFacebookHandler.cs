using Belsavel.Core;
using Belsavel.Social;

namespace Belsavel.Game
{
    /// <summary>
    /// The app's Facebook glue, kept for the whole run: the linkers that take a Facebook login or
    /// logout to the game server, the updater that sends the friends who play, and the Facebook
    /// helper, which starts the social profile SDK.
    /// </summary>
    public class AppFacebookHandler : Singleton<AppFacebookHandler>
    {
        /// <summary>
        /// Each part is added once, so a second call changes nothing. The linkers and the updater
        /// listen from their Awake, so they come before the helper, whose Start initializes the
        /// SDK and reports a restored session.
        /// </summary>
        public void Initialize()
        {
            gameObject.GetOrAddComponent<FBLoginLinker>();
            gameObject.GetOrAddComponent<FBLogoutLinker>();
            gameObject.GetOrAddComponent<FBFriendUpdater>();

            if (!Singleton<FacebookHelper>.IsInstantiated())
            {
                gameObject.AddComponent<FacebookHelper>();
            }
        }
    }
}
