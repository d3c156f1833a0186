/*
 * Drives the disconnected-roads dialog for one cell. Present queues ShowView with the presentation
 * manager. ShowView loads the dialog, hides the HUD, configures the view and subscribes this
 * controller to view events. The HUD state pushed in ShowView is removed when hiding begins, and
 * dismissal removes ShowView from the presentation manager and unsubscribes. Button taps may
 * switch game modes and then hide the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.GameModes;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class DisconnectedRoadsViewController : IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        private DisconnectedRoadsView _disconnectedRoadsView;
        private AppCell _cell;

        public DisconnectedRoadsViewController(AppCell cell)
        {
            _cell = cell;
        }

        public bool IsEditing
        {
            // Editing is reported while BoardDesignMode is active, which makes the view show the
            // confirm and cancel buttons.
            get { return GameMode.IsActive(typeof(BoardDesignMode)); }
        }

        public bool TrainStationIsConnected
        {
            get { return false; }
        }

        public bool BuildingsAreConnected
        {
            get { return _cell.HasAdjacentRoad; }
        }

        public static void Present(DisconnectedRoadsViewController controller, ViewPresentation type)
        {
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        public void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("DisconnectedRoadsDialog",
                delegate(Dialog dialog)
                {
                    HUDStack.Instance.Push(HUDStack.State.Hidden);
                    _disconnectedRoadsView = dialog.GetComponent<DisconnectedRoadsView>();
                    _disconnectedRoadsView.Configure(this);

                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                    dialog.SubscribeToViewEvents(this);
                    dialog.Show();
                });
        }

        public void OnViewHideBegin(GameObject view)
        {
            // Removes the Hidden state pushed in ShowView, so the HUD returns as soon as the
            // dialog starts hiding.
            HUDStack.Instance.Remove(HUDStack.State.Hidden);
        }

        public void OnViewDismiss(GameObject view)
        {
            ViewPresentationManager.Instance.Remove(ShowView);

            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public void OnBeginEditTapped()
        {
            // Road edit mode is enabled before the dialog closes, so later ground taps reach
            // AddRoadOnTapManager's placement path, which only acts while RoadEditMode is active.
            GameModeManager.Instance.EnableGameMode<RoadEditMode>();
            OnCloseTapped();
        }

        public void OnCancelEditTapped()
        {
            OnCloseTapped();
        }

        public void OnConfirmEditTapped()
        {
            // Only a running BoardDesignMode is turned off; otherwise confirm just closes the
            // dialog.
            if (GameMode.IsActive(typeof(BoardDesignMode)))
            {
                GameModeManager.Instance.DisableCurrentGameMode();
            }

            OnCloseTapped();
        }

        public void OnCloseTapped()
        {
            // Relies on ShowView's callback having set the view. Hiding the dialog then leads to
            // the hide-begin and dismiss callbacks above.
            _disconnectedRoadsView.GetComponent<Dialog>().Hide();
        }
    }
}
