/*
 * Exposes an integer entity id and a Unity Transform used as the pivot.
 */
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
    public interface IEntityBehaviour
    {
        int EntityId {get;}
        Transform Pivot {get;}
    }
}
