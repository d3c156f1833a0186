using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// The platform achievements the server lists for the app (the "AppPlatformAchievements" entry
    /// of the game context).
    /// </summary>
    public class AppPlatformAchievements : GameContextModel<AppPlatformAchievementsMessage, AppPlatformAchievements>
    {
    }
}
