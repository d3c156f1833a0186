/*
 * Controls a coroutine with separate pause/resume and start/stop states, each of which can be
 * queried.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public interface ICoroutineHelper
    {
        void Pause();
        void Resume();
        bool IsPaused();

        void Start();
        void Stop();
        bool IsRunning();

    }
}
