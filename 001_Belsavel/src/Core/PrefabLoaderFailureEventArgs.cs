/*
 * Event arguments that carry one prefab name string, set by the constructor and exposed as a
 * public field.
 */
using System;

namespace Belsavel.Core
{
    public class PrefabLoaderFailureEventArgs : EventArgs
    {
        public string prefabName;

        public PrefabLoaderFailureEventArgs(string prefabName)
        {
            this.prefabName = prefabName;
        }
    }
}
