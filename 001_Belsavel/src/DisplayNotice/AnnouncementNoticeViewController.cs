/*
 * Shows an announcement notice in a dialog, with this controller acting as both the view's data
 * source and its delegate. Present queues ShowView with the ViewPresentationManager. ShowView
 * pauses the main canvas into a snapshot, creates the dialog and configures its view with this
 * controller. The main action runs the notice's quest action if there is one and hides the dialog;
 * OnViewDismiss removes the queued entry and drops the notice.
 */
using Belsavel.Core;
using Belsavel.DisplayNotice.UI;
using Belsavel.QuestActions;
using Belsavel.UI;
using UnityEngine;
using ViewManagerRegistry = Belsavel.UI.ViewManagerRegistry;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.DisplayNotice
{
    public class AnnouncementNoticeViewController : INoticeViewController, IAnnouncementNoticeDataSource, IAnnouncementNoticeDelegate, IViewEventSubscriber, IViewDismissSubscriber
    {
        private AnnouncementNoticeMessage _notice;
        private Dialog _dialog;

        /// <summary>
        /// Read by the view during Configure, so _notice must already be set.
        /// </summary>
        public string Text
        {
            get { return _notice.text; }
        }

        public string BackgroundImageUrl
        {
            get { return _notice.backgroundImageUrl; }
        }

        public void SetNoticeMessage(INoticeMessage inputMessage)
        {
            // Left null when the message is of another type, and ShowView then shows nothing.
            _notice = inputMessage as AnnouncementNoticeMessage;
        }

        public void Present(ViewPresentation type)
        {
            ViewPresentationManager.Instance.Push(ShowView, type);
        }

        private void ShowView()
        {
            if (_notice == null)
            {
                return;
            }
            MainCanvasSnapshotter.PauseAndDisplay();

            // The dialog instance arrives in the creation callback, so all setup happens inside
            // it.
            ViewManagerRegistry.MainViewManager.Create<Dialog>("AnnouncementNoticeDialog", delegate(Dialog dialog) {
                _dialog = dialog;

                AnnouncementNoticeView view = _dialog.GetComponent<AnnouncementNoticeView>();
                view.Configure(new AnnouncementNoticeViewConfig
                {
                    viewDataSource = this,
                    viewDelegate = this,
                });

                // Subscribing is what makes OnViewDismiss run when the dialog closes.
                _dialog.SubscribeToViewEvents(this);
                _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                _dialog.Show();
            });
        }

        private void Dismiss()
        {
            if(_dialog != null)
            {
                _dialog.Hide();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            if (ViewPresentationManager.Instance != null)
            {
                ViewPresentationManager.Instance.Remove(ShowView);
            }

            _notice = null;
            // Uses the dialog stored at creation time.
            _dialog.UnsubscribeToViewEvents(this);
        }

        /// <summary>
        /// True only when the notice carries a non-empty action string.
        /// </summary>
        private bool CanPerformAction()
        {
            return (_notice != null && _notice.displayNotice != null && !string.IsNullOrEmpty(_notice.displayNotice.action));
        }

        /// <summary>
        /// Called from the view's main button; the dialog is hidden whether or not an action runs.
        /// </summary>
        public void OnMainActionPressed()
        {
            if (!CanPerformAction())
            {
                Dismiss();
                return;
            }
            QuestActionManager.Instance.PerformAction(_notice.displayNotice.action);
            Dismiss();
        }
    }
}
