/*
 * Shows the road connection info dialog through ViewPresentationManager's queue. When shown, it
 * pauses and displays the main canvas snapshot, creates the dialog, hides the HUD and wires the
 * view to this controller. Confirm turns off the current game mode and then hides the dialog. On
 * dismiss the HUD state is removed, the queue entry is taken out and the subscription ends.
 */
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine;
using Belsavel.GameModes;

namespace Belsavel.Game
{
    public class RoadEditInfoViewController
        : IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        private RoadEditInfoView _view;
        
        #region Presentation Management
        public static void Present(RoadEditInfoViewController controller, ViewPresentation type)
        {
            Belsavel.UI.ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("RoadConnectionInfoDialog", (dialog) =>
             {
                 // Pushes a hidden HUD state; OnViewDismiss removes the same state.
                 HUDStack.Instance.Push(HUDStack.State.Hidden);
                 
                 _view = dialog.GetComponent<RoadEditInfoView>();
                 _view.Configure(this);
                 dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                 dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                 dialog.SubscribeToViewEvents(this);
                 dialog.Show();
             });
        }
        #endregion

        #region IView Routines
        public void OnViewHideBegin(GameObject view)
        {
            
        }

        public void OnViewDismiss(GameObject view)
        {
            HUDStack.Instance.Remove(HUDStack.State.Hidden);
            Belsavel.UI.ViewPresentationManager.Instance.Remove(ShowView);
            // Requires the dialog to have been created, because _view is only assigned in the load
            // callback.
            _view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
        #endregion

        #region dialog btn callbacks
        public void ConfirmEditChanges()
        {
            // The game mode is turned off before the dialog starts to hide.
            GameModeManager.Instance.DisableCurrentGameMode();
            CloseDialog();
        }

        public void CloseDialog()
        {
            _view.GetComponent<Dialog>().Hide();
        }
        #endregion
    }
}
