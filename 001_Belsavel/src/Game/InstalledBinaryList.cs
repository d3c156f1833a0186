using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Game
{
    /// <summary>
    /// The player's other installed games, as the server reports them (the "InstalledBinaryList"
    /// entry of the game context).
    /// </summary>
    public class InstalledBinaryList : GameContextModel<InstalledBinaryListMessage, InstalledBinaryList>
    {
    }
}
