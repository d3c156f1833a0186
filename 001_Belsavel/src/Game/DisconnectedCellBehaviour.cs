/*
 * Marks a building that lacks a road connection. On wake it attaches a draggable call-to-action in
 * the "BuildingNoRoadConnection" state and destroys it again when this behaviour is destroyed.
 * When a tap on the object ends, it presents the disconnected-roads dialog for this cell
 * immediately.
 */
using UnityEngine;
using Belsavel.InputHandling;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// The required components guarantee that the AppCell lookup in Awake finds one and that a
    /// TappableObject sits on the same object.
    /// </summary>
    [RequireComponent(typeof(TappableObject))]
    [RequireComponent(typeof(AppCell))]
    public class DisconnectedCellBehaviour : MonoBehaviour
    {
        CTADraggableBehaviour _cta;
        
        private AppCell _cell;

        void Awake()
        {
            _cell = gameObject.GetRequiredComponent<AppCell>();
            _cta = gameObject.AddComponent<CTADraggableBehaviour>();
            _cta.ShowCTAForState("BuildingNoRoadConnection");
        }

        void OnDestroy()
        {
            Destroy(_cta);
        }

        private void ShowDialog()
        {
            DisconnectedRoadsViewController.Present(new DisconnectedRoadsViewController(_cell), ViewPresentation.Immediate);
        }

        private void OnObjectTapEnded(TappableObject tappableObject)
        {
            ShowDialog();
        }
    }
}
