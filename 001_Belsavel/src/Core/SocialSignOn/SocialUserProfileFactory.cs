/*
 * Holds one process-wide ISocialUserProfileFactory. GetFactory returns null until
 * SetSocialUserProfileFactory is called, and each later call replaces the stored factory.
 */
namespace Belsavel.Core.SocialSignOn
{
    public static class SocialUserProfileFactory
    {
        private static ISocialUserProfileFactory _factoryInstance;

        public static ISocialUserProfileFactory GetFactory()
        {
            return _factoryInstance;
        }

        public static void SetSocialUserProfileFactory(ISocialUserProfileFactory factory)
        {
            _factoryInstance = factory;
        }
    }
}
