using Soomla.Profile;

namespace Belsavel.Social
{
    /// <summary>
    /// The profile of nobody on a network: the provider and empty fields, for when the player is
    /// not signed in.
    /// </summary>
    public class NullUserProfile : UserProfile
    {
        public NullUserProfile(Provider provider)
        {
            Provider = provider;
            ProfileId = string.Empty;
            Username = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            Gender = string.Empty;
            AvatarLink = string.Empty;
            TokenForBusiness = string.Empty;
        }
    }
}
