namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Interface for the objects that want to be setup specially within the GameContext
    /// </summary>
    public interface IGameContextModelLoader
    {
        /// <summary>
        /// Loads the model interfaces that the implementer desires into the context
        /// </summary>
        /// <param name="gameContextController">The controller the models are loaded into</param>
        void LoadModels (GameContextController gameContextController);

        /// <summary>
        /// Undoes the load models function
        /// </summary>
        void CleanUpModels ();
    }
}
