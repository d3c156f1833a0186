namespace Belsavel.Core.SocialSignOn {

    /// <summary>
    /// Interface for objects that store social user profile data on the client
    /// </summary>
    public interface ISocialUserProfile
    {
        /// <summary>
        /// Whether or not this profile is old/new
        /// </summary>
        bool IsCurrentProfile { get; }

        /// <summary>
        /// Account ID of the social network
        /// </summary>
        string AccountId { get; }

        /// <summary>
        /// Social network the account is from
        /// </summary>
        string Network { get; }

        /// <summary>
        /// Display name of the social network
        /// </summary>
        string NetworkDisplayName { get; }
    }
}
