using System.Collections.Generic;
using Belsavel.Social;

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// A friend who plays the game is a Facebook user the game can show and send requests to.
    /// </summary>
    public partial class FacebookFriendPlayingGameMessage : IFBUserProfile
    {
        public string Fbuid
        {
            get { return fbuid; }
        }

        public string Fullname
        {
            get { return fbName; }
        }

        public int Level
        {
            get { return level; }
        }

        public string ProfileImageLink
        {
            get { return FacebookHelper.Instance.GraphProfilePictureUrlForFbuid(fbuid, FacebookImageSizeConstants.kFacebookImageSizeSquare, true); }
        }
    }

    public static class FacebookFriendsPlayingGameExtensions
    {
        /// <summary>
        /// The friends who play the game and can be sent a request now.
        /// </summary>
        public static List<IFBUserProfile> RequestableFriends(this FacebookFriendsPlayingGame friends)
        {
            var requestable = new List<IFBUserProfile>();
            if (!friends.HasData() || friends.Data.data == null)
            {
                return requestable;
            }
            foreach (FacebookFriendPlayingGameMessage friend in friends.Data.data.Values)
            {
                if (!friend.cantSendRequest)
                {
                    requestable.Add(friend);
                }
            }
            return requestable;
        }
    }
}
