using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn {
    /// <summary>
    /// Interface for classes that can produce ISocialUserProfiles
    /// </summary>
    public interface ISocialUserProfileFactory {
        /// <summary>
        /// Retrieves a social user profile from the provided message
        /// </summary>
        /// <param name="message">Protobuf message containing user profile data, retrieved from server</param>
        /// <returns>A user profile from the game</returns>
        ISocialUserProfile GetSocialUserProfileFromMessage(ProtobufMessage message);

        /// <summary>
        /// Retrieves the user profile for the current user
        /// </summary>
        /// <returns>User profile for the user currently logged into the app</returns>
        ISocialUserProfile GetCurrentProfile();
    }
}
