/*
 * Adds a call that fires a configurable storage-increase trigger on the animator show/hide
 * delegate.
 */
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class StorageViewShowHideDelegate : AnimatorShowHideDelegate
    {
        public string StorageIncreaseParameter = "StorageIncrease";

        public void BeginStorageIncrease()
        {
            Adapter.SetTrigger(StorageIncreaseParameter);
        }
    }
}
