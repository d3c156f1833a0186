// Stands in for the Unity engine: asynchronous loads that a coroutine can wait for.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> _completed;

        public bool isDone { get; private set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }

        // Added after the operation is done, the callback runs at once.
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else _completed += value; }
            remove { _completed -= value; }
        }

        internal void Complete()
        {
            isDone = true;
            progress = 1f;
            if (_completed != null) _completed(this);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
        public Object[] allAssets { get; internal set; }
    }
}
