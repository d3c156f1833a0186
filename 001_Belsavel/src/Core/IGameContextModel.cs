namespace Belsavel.Core
{
    /// <summary>
    /// Interface for models that specify how to setup and update other models when interacting
    /// with the GameContext
    /// </summary>
    public interface IGameContextModel
    {
        /// <summary>
        /// Initializes the game context model
        /// </summary>
        void InitGameContextModel(IGameContextController gcController);
    }
}
