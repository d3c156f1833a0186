/*
 * Shows a guide dialog through TutorialGuideDialogViewController. LoadFromMessage builds that
 * controller from the message's body text, character image and position info, so it must run
 * before any other member. The start hook presents the controller under the prefab name and
 * listens for ViewDidShow to start the auto-advance timer once. Exit is decided by
 * TutorialActionDialogInfo, while the shown and dismissed states are read straight from the
 * controller.
 */
namespace Belsavel.Tutorials.Actions
{
    using Belsavel.UI;

    public class TutorialActionShowGuidedDialog : TutorialAction, ITutorialActionDialogDataSource
    {
        private TutorialGuideDialogViewController _guideViewController;
        private string _dialogName;
        private TutorialActionDialogInfo _dialogInfo;
        private TutorialActionPositionInfo _positionInfo;

        public bool IsViewShown
        {
            get
            {
                return _guideViewController.IsViewShown;
            }
        }

        public bool IsViewDismissed
        {
            get
            {
                return _guideViewController.IsViewDismissed;
            }
        }

        public override void OnActionStarted()
        {
            TutorialGuideDialogViewController.Present(_guideViewController, _dialogName);
            // HandleViewDidShow removes itself after running, so the timer starts once per
            // presentation.
            _guideViewController.ViewDidShow += HandleViewDidShow;
        }

        private void HandleViewDidShow()
        {
            _dialogInfo.StartAutoAdvanceTimer();
            _guideViewController.ViewDidShow -= HandleViewDidShow;
        }

        public override void OnActionEnded()
        {
            // Dismiss is called only when the view is not already dismissed.
            if (!_guideViewController.IsViewDismissed)
            {
                _guideViewController.Dismiss();
            }
            // The handler is removed again in case the view never finished showing; removing a
            // handler that is not attached does nothing.
            _guideViewController.ViewDidShow -= HandleViewDidShow;
        }

        public override bool IsExitConditionMet()
        {
            return _dialogInfo.IsExitConditionMet();
        }

        public override bool IsFinishedLoading()
        {
            return _guideViewController.IsViewShown;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _dialogName = message.dialogInfo.prefabName;
            _dialogInfo = new TutorialActionDialogInfo(message, this);
            _positionInfo = new TutorialActionPositionInfo(message);

            var bodyText = message.dialogInfo.body;
            var characterImage = message.dialogInfo.characterImage;
            _guideViewController = new TutorialGuideDialogViewController(
                bodyText,
                characterImage,
                _positionInfo.Position,
                _positionInfo.Anchor,
                _positionInfo.Direction);

            base.LoadFromMessage(message);
        }
    }
}
