/*
 * Presents a dynamic item notice in a dialog whose view receives the message directly and calls
 * back into this controller when its button is pressed. Presentation is queued through
 * ViewPresentationManager. Dismissal removes the queued entry and clears the notice.
 */
using Belsavel.Core;
using Belsavel.DisplayNotice.UI;
using Belsavel.UI;
using UnityEngine;
using ViewManagerRegistry = Belsavel.UI.ViewManagerRegistry;
using static Belsavel.UI.Snapshotter;
using Belsavel.QuestActions;

namespace Belsavel.DisplayNotice
{
    public class DynamicItemNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
    {
        private DynamicItemNoticeMessage _notice;
        private Dialog _dialog;

        public void SetNoticeMessage(INoticeMessage inputMessage)
        {
            _notice = inputMessage as DynamicItemNoticeMessage;
        }

        public void Present(ViewPresentation type)
        {
            ViewPresentationManager.Instance.Push(ShowView, type);
        }

        /// <summary>
        /// Takes the canvas snapshot first, then creates the dialog and configures it in the
        /// creation callback.
        /// </summary>
        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("DynamicItemNoticeDialog", delegate(Dialog dialog) {
                _dialog = dialog;

                DynamicItemNoticeView view = _dialog.GetComponent<DynamicItemNoticeView>();
                view.Configure(new DynamicItemNoticeViewConfig 
                { 
                    controller = this,
                    message = _notice
                });

                _dialog.SubscribeToViewEvents(this);
                _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                _dialog.Show();
            });
        }

        public void OnViewDismiss(GameObject view)
        {
            if (ViewPresentationManager.Instance != null)
            {
                ViewPresentationManager.Instance.Remove(ShowView);
            }

            _notice = null;
            // Takes the Dialog from the dismissed view object instead of the stored field.
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        /// <summary>
        /// There are three outcomes. An action containing goToUrl: opens everything after its first
        /// eight characters as a URL and leaves the dialog open. Any other non-empty action runs
        /// through the quest action manager and then hides the dialog. Without an action the dialog
        /// is only hidden.
        /// </summary>
        public void PerformNoticeAction()
        {
            string action = null;
            
            if (_notice != null && _notice.displayNotice != null)
            {
                action = _notice.displayNotice.action;
            }

            if(!string.IsNullOrEmpty(action))
            {
                if (action.Contains("goToUrl:"))
                {
                    Application.OpenURL(action.Substring(8));
                }
                else
                {
                    QuestActionManager.Instance.PerformAction(action);
                    DismissDialog();
                }
            }
            else
            {
                DismissDialog();
            }
        }

        private void DismissDialog()
        {
            if (_dialog != null)
            {
                _dialog.Hide();
            }
        }
    }
}
