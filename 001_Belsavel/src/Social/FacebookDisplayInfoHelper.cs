/*
 * Display helpers for Facebook data. They substitute a localized default sender name when the name
 * is missing, and build profile picture links only for usable ids.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Social;

namespace Belsavel.Social
{
    public static class FacebookDisplayInfoHelper
    {
        /// <summary>
        /// A null or empty name becomes the app string stored under the default-sender key; any
        /// other name is returned unchanged.
        /// </summary>
        public static string GetFriendNameOrDefault(string facebookName)
        {
            if (string.IsNullOrEmpty(facebookName))
            {
                return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB:GIFTING:DEFAULT_SENDER");
            }
            else
            {
                return facebookName;
            }
        }

        /// <summary>
        /// Returns string.Empty for an unusable id, otherwise a square Graph profile picture URL
        /// from FacebookHelper.
        /// </summary>
        public static string GetProfileImageLink(string fbuid)
        {
            string pictureLink = string.Empty;

            if (IsValidFbuid(fbuid))
            {
                pictureLink = Singleton<FacebookHelper>.Instance.GraphProfilePictureUrlForFbuid(fbuid, "square", true);
            }

            return pictureLink;
        }

        /// <summary>
        /// Null, empty and "0" all count as no id.
        /// </summary>
        private static bool IsValidFbuid(string fbuid)
        {
            return !string.IsNullOrEmpty(fbuid) && fbuid != "0";
        }
    }
}
