namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// The user's Facebook friends who play the game, keyed by their Facebook id.
    /// </summary>
    public class FacebookFriendsPlayingGame : GameContextModel<FacebookFriendPlayingGameDictionaryMessage, FacebookFriendsPlayingGame>
    {
        /// <summary>
        /// Null until the server has sent the list.
        /// </summary>
        public FacebookFriendPlayingGameDictionaryMessage FriendsPlayingGame
        {
            get { return Data; }
        }

        /// <summary>
        /// Null when the id is not a friend who plays, or the list has not arrived.
        /// </summary>
        public FacebookFriendPlayingGameMessage FriendForFbuid(string fbuid)
        {
            if (!HasData() || Data.data == null || fbuid == null)
            {
                return null;
            }
            FacebookFriendPlayingGameMessage friend;
            Data.data.TryGetValue(fbuid, out friend);
            return friend;
        }
    }
}
