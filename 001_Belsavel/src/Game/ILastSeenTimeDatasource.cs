/*
 * Exposes a last-seen time as a single 64-bit long value.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ILastSeenTimeDatasource
    {
        long LastSeenTime { get; }
    }
}
