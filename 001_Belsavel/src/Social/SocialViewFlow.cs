/*
 * Next step for a social view; SocialViewDoNothing is zero, so it is the default.
 */
namespace Belsavel.Social
{
	public enum SocialViewFlow
	{
		SocialViewDoNothing,
		SocialViewContinue,
		SocialViewDismiss
	}
}
