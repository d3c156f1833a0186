/*
 * Game mode for editing roads. Entering dismisses an open shop, sets local board mode as the mode
 * to return to, pushes the road edit HUD state, and clears and disables selection. It also hides
 * the cell, traffic, house and business layers and shows the grid. Any cell added to or removed
 * from the board while the mode is active sets a flag, and on leaving, once the layers are
 * restored, a set flag queues one road connectivity change event.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game.ChangeEvents;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Game
{
    public class RoadEditMode : GameMode, ISelectionMode
    {
        /// <summary>
        /// Created on entry and disposed in WillLeaveGameMode, so it is non-null only while the
        /// mode is active.
        /// </summary>
        protected SelectionDisabler _selectionDisabler;
        private bool roadChangeDetected;

        public virtual string SelectionMode {
            get {
                return "RoadEditMode";
            }
        }

        public override void WillEnterGameMode()
        {
            base.WillEnterGameMode();

            if (ShopViewController.Instance.IsShowing)
            {
                ShopViewController.Instance.Dismiss();
            }
        }

        public override void DidEnterGameMode()
        {
            base.DidEnterGameMode();
            GameModeManager.Instance.SetPreviousGameMode<LocalBoardMode>();

            HUDStack.Instance.Push(HUDStack.State.RoadEditMode);

            SelectionManager.Instance.Deselect();
            _selectionDisabler = new SelectionDisabler(this, false);
               
            // Board events are subscribed here and unsubscribed in DidLeaveGameMode, so changes
            // made outside the mode are not counted.
            BoardManager.OnCellRemovedFromBoard += HandleOnCellRemovedFromBoard;
            BoardManager.OnCellAddedToBoard += HandleOnCellAddedToBoard;

            Camera.main.LayerCullingHide(Cell.kCellLayerName);
            Camera.main.LayerCullingHide(Vehicle.kTrafficLayerName);
            Camera.main.LayerCullingHide(AppCell.kContainableHouseLayerName);
            Camera.main.LayerCullingHide(AppCell.kContainableBusinessLayerName);
            Camera.main.LayerCullingShow(BoardGrid.kGridLayerName);

            // The flag is reset on each entry, so changes from an earlier session don't queue a
            // second event.
            roadChangeDetected = false;
        }

        public override void WillLeaveGameMode()
        {
            base.WillLeaveGameMode();

            HUDStack.Instance.Remove(HUDStack.State.RoadEditMode);

            _selectionDisabler.Dispose();
            _selectionDisabler = null;
        }

        public override void DidLeaveGameMode()
        {
            base.DidLeaveGameMode();

            BoardManager.OnCellRemovedFromBoard -= HandleOnCellRemovedFromBoard;
            BoardManager.OnCellAddedToBoard -= HandleOnCellAddedToBoard;

            Camera.main.LayerCullingShow(Cell.kCellLayerName);
            Camera.main.LayerCullingShow(Vehicle.kTrafficLayerName);
            Camera.main.LayerCullingShow(AppCell.kContainableHouseLayerName);
            Camera.main.LayerCullingShow(AppCell.kContainableBusinessLayerName);
            Camera.main.LayerCullingHide(BoardGrid.kGridLayerName);

            // Several edits in one session still queue just one event, and a session with no
            // changes queues none.
            if (roadChangeDetected)
            {
                var changeEvent = new UpdateRoadConnectivityChangeEventMessage();
                ChangeEventController.Instance.AddChangeEvent(changeEvent);
            }
        }

        public void HandleOnCellRemovedFromBoard(Cell cell)
        {
            // Any cell counts, not only roads, because the handler does not inspect the cell.
            roadChangeDetected = true;
        }

        public void HandleOnCellAddedToBoard(Cell cell)
        {
            roadChangeDetected = true;
        }
    }
}
