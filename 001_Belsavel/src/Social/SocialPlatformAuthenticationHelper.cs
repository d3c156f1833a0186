/*
 * Automatic social-platform login is allowed only when the shared constants are available and
 * their AutomaticLoginToSocialPlatform flag is set.
 */
using Belsavel.Social;
using Belsavel.Core;
using Belsavel.Core.API;
using AppConstants = Belsavel.Core.AppConstants;

namespace Belsavel.Social {
    public class SocialPlatformAuthenticationHelper : ISocialPlatformAuthenticationHelper {
		public SocialPlatformAuthenticationHelper()
		{
		
		}

		public void Cleanup() 
		{

		}

		public bool CanAuthenticateAutomatically() {
			// The && stops early, so Instance is read only after IsAvailable returns true.
			return AppConstants.SharedConstants.IsAvailable() && AppConstants.SharedConstants.Instance.AutomaticLoginToSocialPlatform;
		}
    }
}
