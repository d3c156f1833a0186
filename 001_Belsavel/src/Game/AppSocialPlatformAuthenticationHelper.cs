using Belsavel.Social;

namespace Belsavel.Game
{
    /// <summary>
    /// The game's social platform sign-in rules: the shared ones, where the shared constants say
    /// whether sign-in may start on its own.
    /// </summary>
    public class AppSocialPlatformAuthenticationHelper : SocialPlatformAuthenticationHelper
    {
    }
}
