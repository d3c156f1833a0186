/*
 * Opens the general storage dialog when a tap on this object ends, unless the tap was a hold. The
 * storage cell behaviour is looked up once in Awake and handed to every new StorageViewController.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.Game
{
    [RequireComponent(typeof(StorageCellBehaviour))]
    public class ShowStorageOnSelected : MonoBehaviour
    {
        StorageCellBehaviour _behaviour = null;

        void Awake()
        {
            _behaviour = gameObject.GetRequiredComponent<StorageCellBehaviour>();
        }

        void OnObjectTapEnded(TappableObject tappableObject)
        {
            if (tappableObject.IsHolding)
            {
                return;
            }

            StorageViewController.Present(new StorageViewController(_behaviour), ViewPresentation.Immediate);
        }
    }
}
