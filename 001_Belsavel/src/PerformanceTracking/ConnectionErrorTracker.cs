/*
 * A Unity MonoBehaviour that declares no members of its own.
 */
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    public class ConnectionErrorTracker : MonoBehaviour
    {
    }
}
