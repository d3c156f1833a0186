using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    /// <summary>
    /// What a model needs of the game context: it registers its cache component and observes its
    /// property through this.
    /// </summary>
    public interface IGameContextController : IPropertyObservable<GameContextMessage>, IGameContextCacheHolder
    {
    }
}
