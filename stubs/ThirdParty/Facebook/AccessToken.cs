// Stands in for the Facebook SDK's access token (Facebook.Unity). No one is signed in to
// Facebook here: CurrentAccessToken stays null unless a test sets it.
namespace Facebook.Unity
{
    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; set; }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }
    }
}
