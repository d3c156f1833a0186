/*
 * Runs the dialog that invites the player to log in to Facebook. Presenting queues ShowView with
 * the presentation manager. ShowView then builds the dialog, hides the HUD, configures the view
 * with whether a login reward applies and its amount, and subscribes this controller to the
 * dialog's events. When the dialog is dismissed, OnViewDismiss undoes the HUD push and the queue
 * entry.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.DisplayNotice;
using Belsavel.Social;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
    public class FBLoginViewController : INoticeViewController, IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        private FBLoginView _loginView;

        public FBLoginViewController()
        {
        }

        /// <summary>
        /// Same as the instance Present, for callers that hold the controller as a separate value.
        /// </summary>
        public static void Present(FBLoginViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        /// <summary>
        /// Runs when the presentation manager reaches this entry. The snapshot pause comes first,
        /// and everything else waits in the creation callback until the dialog exists.
        /// </summary>
        void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("FBLoginDialog", delegate (Dialog dialog) {

                Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
                
                //Create View
                _loginView = dialog.GetComponent<FBLoginView>();
                _loginView.Configure(new FBLoginViewConfig()
                {
                    controller = this,
                    showRewards = FacebookManager.Instance.ShouldAwardLoginIncentive(),
                    rewardAmount = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookInitialLoginBonusFavor
                });

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                //Transition
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                // Subscribing is what makes OnViewDismiss run, which pops the Hidden HUD state
                // pushed above; without it the HUD would stay hidden.
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void Present(ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(ShowView, type);
        }

        public void SetNoticeMessage(INoticeMessage inputMessage)
        {
        }

        public void OnViewHideBegin(GameObject view)
        {
        }
        /// <summary>
        /// Reverses ShowView: removes the Hidden HUD state, drops ShowView from the presentation
        /// queue and detaches from the dialog.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public void CloseDialog()
        {
            _loginView.GetComponent<Dialog>().Hide();
        }

        /// <summary>
        /// Login is started only when not already connected. The dialog closes at once either way
        /// and does not wait for the login result.
        /// </summary>
        public void FBLogin()
        {
            if (!FacebookManager.Instance.IsConnected())
            {
                FacebookManager.Instance.Login();
            }
            CloseDialog();
        }
    }
}
