/*
 * Shows a quest's illustrated conversation one message per step in a reused dialog. Present wraps
 * ShowView in a presentation action and pushes it to the presentation manager. ShowView fetches
 * the dialog, hides the HUD, resets the step index and subscribes this controller to view events.
 * The show event calls RefreshView, which configures the view from the current message, and
 * MoveToNextStep advances until the messages run out and then hides the dialog. Hiding opens the
 * quest UI for the same quest, and dismissal releases the HUD state and the queued presentation
 * and clears the dialog, view, quest and message references.
 */
using Belsavel.Core;
using Belsavel.Quests;
using Belsavel.Rewards;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
public class QuestConversationViewController : IViewEventSubscriber, IViewShowBeginSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
{
	private ReusableDialog _dialog;
	private QuestConversationView _conversationView;
	private int _currentStepIndex;

	private IQuest _quest;
    private IllustrationViewMessage[] _illustrationViewMessages;
	private IPresentationAction _presentViewAction;

	public QuestConversationViewController(IQuest quest)
	{
        // With a null quest the message array stays null, which RefreshView treats as nothing to
        // show and dismisses.
        if (quest != null)
        {
			_quest = quest;
            _illustrationViewMessages = quest.GetData().illustrationViews;
        }
	}

	public static void Present(QuestConversationViewController controller, ViewPresentation type)
	{
		// ShowView is handed over as a callback, so Present itself shows nothing; the presentation
		// manager decides when it runs.
		controller._presentViewAction = new QuestPresentViewAction(controller.ShowView, controller._quest);
		ViewPresentationManager.Instance.Push(controller._presentViewAction, type);
	}

	private void ShowView()
	{
		UI.Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();		
		ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("QuestConversationDialog", delegate(ReusableDialog dialog) {
			HUDStack.Instance.Push(HUDStack.State.Hidden);

			// Each show starts the conversation from the first message.
			_currentStepIndex = 0;

			_dialog = dialog;
			_conversationView = dialog.GetComponent<QuestConversationView>();
			_dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
			_dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
			// Subscribing before Show lets this controller receive the show-begin event, which
			// performs the first RefreshView.
			_dialog.SubscribeToViewEvents(this);
			_dialog.Show();
			
			// Opening the conversation marks the quest as seen.
			_quest.IsNew = false;
		});
	}

	private void RefreshView()
	{	
		if(_illustrationViewMessages == null || _illustrationViewMessages.Length == 0)
        {
			Dismiss();
			return;
		}

		// Entries that are null or lack text or either image are skipped by advancing, so at step
		// 0 with [null, complete message] the message at index 1 is displayed.
		var viewData = _illustrationViewMessages[_currentStepIndex];

		if(viewData == null)
		{
			MoveToNextStep();
			return;
		}

		if(viewData.text == null || viewData.leftImage == null || viewData.rightImage == null)
		{
			MoveToNextStep();
			return;
		}

		var config = new QuestConversationViewConfig
		{
			controller = this,
			messageText = viewData.text,
			leftCharacterSpeaking = viewData.leftImageHighlighted,
			leftCharacterImagePath = viewData.leftImage,
			rightCharacterImagePath = viewData.rightImage
		};

		_conversationView.Configure(config);
	}

	public void SkipTapped()
	{
		AppQuestUtils.LogQuest("QuestPopup", "", "SkipConversation", string.Empty, _quest.Id, 0, 0, 0);
		Dismiss();
	}

	public void Dismiss()
	{
		if(_dialog != null)
		{
			_dialog.Hide();
		}
	}

	public void MoveToNextStep()
	{
		// The index is advanced before the bounds checks; with three messages, a call at index 2
		// moves to 3 and hides the dialog.
		_currentStepIndex++;

		if (_illustrationViewMessages == null)
		{
			Dismiss();
		}
		else if (_currentStepIndex >= _illustrationViewMessages.Length)
		{
			Dismiss();
		}
		else
		{
			RefreshView();
			// RefreshView may skip ahead or dismiss, so the array and index are checked again
			// before the animation state is read for the message now current.
			if (_illustrationViewMessages == null || _currentStepIndex >= _illustrationViewMessages.Length) return;

			var illustrationViewMessage = _illustrationViewMessages[_currentStepIndex];
			_conversationView.RefreshAnimationState(illustrationViewMessage.leftImageHighlighted);
		}
	}

	public void OnViewShowBegin(GameObject view)
	{
		RefreshView();
	}

	public void OnViewHideBegin(GameObject view)
	{
		// Hiding the conversation hands off to the quest UI for this quest and sets the entry
		// channel that quest logging reads.
		AppQuestUtils.EntryChannel = "QuestPopup";
		QuestUIManager.Instance.ShowQuestUI(_quest.Id);
	}

	public void OnViewDismiss(GameObject view)
	{
		HUDStack.Instance.Remove(HUDStack.State.Hidden);
		
		// Removal is keyed by ShowView, the callback that Present wrapped in the pushed action.
		ViewPresentationManager.Instance.Remove(ShowView);
		_dialog.UnsubscribeToViewEvents(this);
		_dialog = null;
		_conversationView = null;
        _quest = null;
		_illustrationViewMessages = null;
	}
}
}
