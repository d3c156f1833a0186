/*
 * Social login helper with a cleanup call and an automatic authentication check.
 */
namespace Belsavel.Social
{
	public interface ISocialPlatformAuthenticationHelper
	{
		void Cleanup();
		bool CanAuthenticateAutomatically();
	}
}
