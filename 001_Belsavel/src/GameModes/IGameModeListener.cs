using UnityEngine;

namespace Belsavel.GameModes
{
    /// <summary>
    /// Will/Did pairs bracket each transition, so listeners can prepare before it and react after
    /// it.
    /// </summary>
    public interface IGameModeListener
    {
        void WillEnterGameMode();
        void DidEnterGameMode();
        void WillReenterGameMode();
        void DidReenterGameMode();
        void WillLeaveGameMode();
        void DidLeaveGameMode();

        /// <summary>
        /// Settable so the caller can mark whether this listener is currently registered.
        /// </summary>
        bool IsSubscribed { get; set; }
	}

    /// <summary>
    /// A listener for the game mode T; the mode's AddListener takes only listeners of its own kind.
    /// </summary>
    public interface IGameModeListener<T> : IGameModeListener
    {
    }
}
