// Stands in for the Google Play Games plugin (GooglePlayGames.BasicApi): the client settings,
// built with the defaults.
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
