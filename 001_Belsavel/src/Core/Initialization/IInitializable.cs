namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// Interface classes that want to initialize in a predictable way as the game boots
    /// </summary>
    public interface IInitializable
    {
        /// <summary>
        /// If initialization fails, this will contain a message describing the
        /// error
        /// </summary>
        string InitializeErrorMessage { get; }

        /// <summary>
        /// Whether or not an error occured this initialization attempt
        /// </summary>
        bool InitializedFailed { get; }

        /// <summary>
        /// Whether or not the initializer has successfully completed
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Call to begin/continue the initialization process, most likely called from a queued process that calls to all listed initializers
        /// Should be non-blocking
        /// </summary>
        void Initialize();

        /// <summary>
        /// Perform initialization functions that will not do asynchronous operations
        /// </summary>
        void InitializeBeforeLogin();
    }
}
