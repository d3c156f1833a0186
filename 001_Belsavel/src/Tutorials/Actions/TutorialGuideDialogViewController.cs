/*
 * Presents a tutorial guide dialog. Present records the dialog name and queues ShowView with the
 * presentation manager. ShowView creates the dialog, makes this controller its data source, blocks
 * the back button, subscribes to the dialog's view events and shows it. The view events then drive
 * the state: IsViewShown is set when showing begins, ViewDidShow is raised when showing ends, and
 * on dismissal IsViewDismissed is set, the queued ShowView is removed and the subscription is
 * dropped. Dismiss hides the dialog only if it has already been created.
 */
using System;
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Tutorials.Actions
{
    /// <summary>
    /// A tutorial guide speaking in a bubble: the dialog prefab the tutorial names, queued through
    /// the presentation manager. ViewDidShow is raised when the dialog has finished showing.
    /// </summary>
    public class TutorialGuideDialogViewController : ITutorialGuideDialogDataSource, IViewEventSubscriber, IViewShowBeginSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Set by Present before ShowView is queued, so ShowView always has a name.
        /// </summary>
        private string _dialogName;
        private Dialog _dialog;

        /// <summary>
        /// The empty delegate lets OnViewShowEnd raise the event without checking for null.
        /// </summary>
        public event Action ViewDidShow = delegate { };

        public TutorialGuideDialogViewController(string dialogText, string characterImageName, Vector3 bubbleOffset, Anchor bubbleAnchor, Direction bubbleDirection)
        {
            DialogText = dialogText;
            CharacterImageName = characterImageName;
            BubbleOffset = bubbleOffset;
            BubbleAnchor = bubbleAnchor;
            BubbleDirection = bubbleDirection;
        }

        public bool IsViewShown { get; private set; }

        public bool IsViewDismissed { get; private set; }

        public static void Present(TutorialGuideDialogViewController controller, string dialogName)
        {
            controller._dialogName = dialogName;
            ViewPresentationManager.Instance.Push(controller.ShowView, ViewPresentation.Immediate);
        }

        private void ShowView()
        {
            ViewManagerRegistry.MainViewManager.Create<Dialog>(_dialogName, dialog =>
            {
                // Stays null until this callback runs, so an earlier Dismiss does nothing.
                _dialog = dialog;
                dialog.GetComponent<TutorialGuideDialogView>().Configure(this);

                // The guide leaves when the tutorial says so, not on the back button.
                dialog.GetOrAddComponent<AndroidBackNoOpBehavior>();
                // Subscribing before Show lets this controller receive the events that showing
                // raises.
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void Dismiss()
        {
            if (_dialog != null)
            {
                _dialog.Hide();
                // Clearing the field makes a second Dismiss a no-op.
                _dialog = null;
            }
        }

        #region ITutorialGuideDialogDataSource
        public string CharacterImageName { get; private set; }
        public string DialogText { get; private set; }
        public Vector3 BubbleOffset { get; private set; }
        public Direction BubbleDirection { get; private set; }
        public Anchor BubbleAnchor { get; private set; }
        #endregion

        #region IViewEventSubscriber
        public void OnViewShowBegin(GameObject view)
        {
            IsViewShown = true;
        }

        public void OnViewShowEnd(GameObject view)
        {
            ViewDidShow();
        }

        public void OnViewDismiss(GameObject view)
        {
            IsViewDismissed = true;

            // Passes the same method that Present pushed, so the manager can drop that entry.
            ViewPresentationManager.Instance.Remove(ShowView);
            // Unsubscribes so this controller gets no further events from this dialog.
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
        #endregion
    }
}
