/*
 * Delegate for events raised when a prefab loader fails, carrying the sender and failure details.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Core {
    public delegate void PrefabLoaderFailureEventHandler(object sender, PrefabLoaderFailureEventArgs e);

}
