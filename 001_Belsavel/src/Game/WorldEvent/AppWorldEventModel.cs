using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent
{
    /// <summary>
    /// The game's model of the active world event (the "ActiveWorldEvent" entry of the game
    /// context), handed to the world event manager.
    /// </summary>
    public class AppWorldEventModel : WorldEventModel
    {
    }
}
