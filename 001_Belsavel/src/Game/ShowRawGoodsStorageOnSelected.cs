/*
 * Opens the raw goods storage dialog when a tap on this object ends, unless the tap was a hold.
 * The cell behaviour is fetched once in Awake and passed to each new controller.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.Game
{
    [RequireComponent(typeof(StorageCellBehaviour))]
    public class ShowRawGoodsStorageOnSelected : MonoBehaviour
    {
        RawGoodsStorageCellBehaviour _behaviour = null;

        void Awake()
        {
            _behaviour = gameObject.GetRequiredComponent<RawGoodsStorageCellBehaviour>();
        }

        void OnObjectTapEnded(TappableObject tappableObject)
        {
            // A tap that ended a hold opens nothing.
            if (tappableObject.IsHolding)
            {
                return;
            }

            RawGoodsStorageViewController.Present(new RawGoodsStorageViewController(_behaviour), ViewPresentation.Immediate);
        }
    }
}
