using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    /// <summary>
    /// The CDN versions from the game context.
    /// </summary>
    public class GameContextCdn : GameContextModel<GameContextMessage, GameContextCdn>
    {
        public string ContentCdnVersion
        {
            get { return Data.contentCdnVersion; }
        }
    }
}
