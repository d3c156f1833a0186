/*
 * A system that gets its manager and is set up with the game context controller and a parent
 * MonoBehaviour.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.OrderEntityComponentSystem
{
    public interface IS8System {
        void SetupWithManager(IS8SystemManager manager);

        void InitGameContextModel(IGameContextController gcController, MonoBehaviour parent);
    }
}
