/*
 * Presents the dialog that confirms leaving edit mode, queued through the view presentation
 * manager. Showing pauses and displays the main canvas snapshot, hides the HUD and wires up the
 * dialog. Dismissal restores the HUD, removes the queued show entry and unsubscribes. Confirming
 * disables the current game mode and then hides the dialog.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.GameModes;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class ConfirmEditViewController : IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        private ConfirmEditView _view;

        public static void Present(ConfirmEditViewController controller, ViewPresentation type)
        {
            // The view appears when the presentation manager runs the pushed ShowView, not at this
            // call.
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            // The Hidden HUD state pushed in this callback is removed in OnViewDismiss, which
            // keeps the HUD stack balanced.
            ViewManagerRegistry.MainViewManager.Create<Dialog>("ConfirmExitEditModeDialog", delegate(Dialog dialog)
                {
                    // Hide HUD
                    Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);

                    _view = dialog.GetComponent<ConfirmEditView>();
                    _view.Configure(this);
                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    dialog.SubscribeToViewEvents(this);
                    dialog.Show();
                }
            );
        }

        #region IViewEventSubscriber implementation

        public void OnViewHideBegin(GameObject view)
        {
        }
        public void OnViewDismiss(GameObject view)
        {
            // Show HUD
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
            // Removing ShowView by the same method reference clears this controller's entry from
            // the presentation queue.
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);

            _view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        #endregion

        public static bool BoardHasUnconnectedBuildings()
        {
            // True when the current board's unconnected building count is above zero.
            int unconnectedBuildingCount = GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.UnconnectedBuildingCount.CurrentBoardValue;
            return unconnectedBuildingCount > 0;
        }

        public void ConfirmEditChanges()
        {
            Singleton<GameModeManager>.Instance.DisableCurrentGameMode();
            CloseDialog();
        }

        public void CloseDialog()
        {
            _view.GetComponent<Dialog>().Hide();
        }
    }
}
