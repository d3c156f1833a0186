/*
 * Declares one hook that registers a Unity GameObject with a game-mode handler.
 */
using UnityEngine;

namespace Belsavel.GameModes
{
    public interface IGameModeHandler
    {
        void AddHandler(GameObject obj);
    }
}
