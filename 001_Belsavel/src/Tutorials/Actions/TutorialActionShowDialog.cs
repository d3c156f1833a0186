/*
 * Shows a tutorial dialog prefab for the duration of the action. The start hook pushes ShowView to
 * ViewPresentationManager. ShowView creates the Dialog through the main view manager, attaches the
 * Android back behavior the message asks for, subscribes this action to the dialog's view events
 * and shows it. The callbacks record when showing began, start the TutorialActionDialogInfo
 * auto-advance timer once showing ends, and on dismissal remove ShowView from the presentation
 * queue and unsubscribe. Exit is decided by TutorialActionDialogInfo.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using System;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionShowDialog : TutorialAction, ITutorialActionDialogDataSource, IViewEventSubscriber, IViewShowBeginSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
    {
        private Dialog _dialog;
        private bool _dialogDismissed = false;
        /// <summary>
        /// This flag is set at show begin, not show end, so IsFinishedLoading turns true before the
        /// show animation completes.
        /// </summary>
        private bool _viewShown = false;
        private bool _backButtonDismissable = false;
        /// <summary>
        /// This default prefab name is replaced by LoadFromMessage.
        /// </summary>
        private string _dialogName = "TutorialDialog";
        private TutorialActionDialogInfo _dialogInfo;

        public bool IsViewShown
        {
            get
            {
                return _viewShown;
            }
        }
        public bool IsViewDismissed
        {
            get
            {
                return _dialogDismissed;
            }
        }

        public override void OnActionStarted()
        {
            Action createViewAction = ShowView;

            // ShowView is passed as an Action so that OnViewDismiss can later remove the same
            // entry with Remove(ShowView); delegates to the same method and target compare equal.
            ViewPresentationManager.Instance.Push(createViewAction, ViewPresentation.Immediate);
        }

        private void ShowView()
        {
            ViewManagerRegistry.MainViewManager.Create<Dialog>(
                _dialogName,
                (createdDialog) =>
                {
                    // A null result leaves _dialog unset, so no events arrive and
                    // IsFinishedLoading stays false.
                    if (createdDialog == null)
                    {
                        return;
                    }

                    _dialog = createdDialog;
                    // Exactly one back-button behavior is added. The dialog hides on back when the
                    // message allows it; otherwise the no-op behavior keeps Android back from
                    // closing it.
                    if(_backButtonDismissable)
                    {
                        _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    }
                    else
                    {
                        _dialog.GetOrAddComponent<AndroidBackNoOpBehavior>();
                    }
                    _dialog.SubscribeToViewEvents(this);
                    _dialog.Show();
                });
        }

        public override void OnActionEnded()
        {
            if(_dialog != null)
            {
                // Clearing the field after Hide makes a second end call do nothing.
                _dialog.Hide();
                _dialog = null;
            }
        }

        public override bool IsExitConditionMet()
        {
            return _dialogInfo.IsExitConditionMet();
        }

        public override bool IsFinishedLoading()
        {
            return _viewShown;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _dialogName = message.dialogInfo.prefabName;
            _backButtonDismissable = message.dialogInfo.backButtonDismissable;
            _dialogInfo = new TutorialActionDialogInfo(message, this);

            base.LoadFromMessage(message);
        }

        #region IViewEventSubscriber
        public void OnViewShowBegin(GameObject view)
        {
            _viewShown = true;
        }

        public void OnViewShowEnd(GameObject view)
        {
            _dialogInfo.StartAutoAdvanceTimer();
        }

        public void OnViewDismiss(GameObject view)
        {
            _dialogDismissed = true;

            // Drops the queued presentation entry for this dialog in case it is still pending.
            ViewPresentationManager.Instance.Remove(ShowView);

            var dialog = view.GetComponent<Dialog>();
            dialog.UnsubscribeToViewEvents(this);
        }
        #endregion
    }
}
