/*
 * A singleton that links quest events to quest screens. Initialize subscribes to QuestManager's
 * started, progress and completion events and queues mandatory intro dialogs for visible quests.
 * It also queues completion screens for visible completed quests whose intro was seen but whose
 * completion was not, then returns a disposable that unsubscribes. Started quests get their images
 * preloaded and an illustration or mandatory intro queued in the background. ShowQuestUI opens the
 * chosen or first visible quest immediately, preferring the illustration, then the intro, then the
 * plain quest view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Quests;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class QuestUIManager : Singleton<QuestUIManager>
	{
		/// <summary>
		/// Removal works even though these are new delegates built from the same instance methods,
		/// because delegate equality compares target and method.
		/// </summary>
		private class Unsubscriber : IDisposable
		{
			private Action<IQuestTask> _onQuestProgress;
			private Action<IQuest> _onQuestCompleted;
			private Action<IQuest> _onQuestStarted;

			public Unsubscriber(Action<IQuestTask> progress, Action<IQuest> completed, Action<IQuest> started)
			{
				_onQuestProgress = progress;
				_onQuestCompleted = completed;
				_onQuestStarted = started;
			}

			public void Dispose()
			{
				QuestManager.OnQuestTaskProgress -= _onQuestProgress;
				QuestManager.OnQuestComplete -= _onQuestCompleted;
				QuestManager.OnQuestStarted -= _onQuestStarted;
			}
		}

		private QuestStatusIndicatorModel _questStatusIndicatorModel;
		public QuestStatusIndicatorModel QuestStatusIndicatorModel { get { return _questStatusIndicatorModel; } }

		private QuestUIManager()
		{
			_questStatusIndicatorModel = new QuestStatusIndicatorModel();
		}

		/// <summary>
		/// Each call adds another set of handlers, and each returned disposable removes only one
		/// occurrence of each.
		/// </summary>
		public IDisposable Initialize()
		{
			AddListeners();

			// Check for new quest
			var currentQuestList = VisibleQuestList.Instance.QuestList;
			for (int i = 0; i < currentQuestList.Count; i++)
			{
				var quest = currentQuestList[i];

				// check for quest dialog messages for not started but pending quests
				if (HasIntroView(quest, true))
				{
					QuestIntroViewController.Present(new QuestIntroViewController(quest), ViewPresentation.Background);
				}
			}
			
			var allQuests = QuestManager.Instance.GetCompletedQuests();
			using (var dict = allQuests.GetEnumerator())
			{
				while (dict.MoveNext())
				{
					var value = dict.Current.Value;
					if (value.IsVisible && value.HasSeenIntro && !value.SeenComplete)
					{
						// Reuses the live completion handler, so completions that were missed
						// earlier show the same screen.
						OnQuestCompleted(value);
					}
				}
			}

			return new Unsubscriber(OnQuestProgress, OnQuestCompleted, OnQuestStarted);
		}

		/// <summary>
		/// When the id loads no quest, the first visible quest is used instead; if that is also
		/// null, nothing opens.
		/// </summary>
		public void ShowQuestUI(int selectedQuestId = -1)
		{
			_questStatusIndicatorModel.Clear();
			
			var selectedQuest = QuestManager.Instance.LoadQuestById(selectedQuestId);
			if (selectedQuest == null)
			{
				selectedQuest = VisibleQuestList.Instance.QuestList.GetFirst();
			}

			if (selectedQuest != null)
			{
				// Illustration takes priority over intro, and here the intro need not be
				// mandatory, unlike on the background paths.
				if (HasIllustrationView(selectedQuest))
				{
					QuestConversationViewController.Present(new QuestConversationViewController(selectedQuest), ViewPresentation.Immediate);
				}
				else if (HasIntroView(selectedQuest))
				{
					QuestIntroViewController.Present(new QuestIntroViewController(selectedQuest), ViewPresentation.Immediate);
				}
				else
				{
					QuestViewController.Present(new QuestViewController(selectedQuest), ViewPresentation.Immediate);
				}
			}
		}

		public void OnQuestUIStatusUpdate()
		{
			VisibleQuestList.Instance.SortCurrentQuestList();
		}

		private void AddListeners()
		{
			QuestManager.OnQuestTaskProgress += OnQuestProgress;
			QuestManager.OnQuestComplete += OnQuestCompleted;
			QuestManager.OnQuestStarted += OnQuestStarted;
		}

		private void OnQuestProgress(IQuestTask task)
		{
		}

		private void OnQuestStarted(IQuest quest)
		{
			PreloadAssets(quest);

			if (HasIllustrationView(quest))
			{
				QuestConversationViewController.Present(new QuestConversationViewController(quest), ViewPresentation.Background);
			}
			else if (HasIntroView(quest, true))
			{
				QuestIntroViewController.Present(new QuestIntroViewController(quest), ViewPresentation.Background);
			}
		}

		private void OnQuestCompleted(IQuest quest)
		{
			if (quest.IsVisible)
			{
				QuestCompleteViewController.Present(new QuestCompleteViewController(quest), ViewPresentation.Background);
			}
		}

		public bool HasPreview(IQuest quest)
		{
			return HasIntroView(quest) || HasIllustrationView(quest);
		}

		/// <summary>
		/// A quest qualifies when it is new, not yet completable, and its intro has an image or
		/// text; with shouldBeMandatory set, the intro must also be flagged mandatory. Example: a
		/// new quest whose intro has text only and mandatory false passes for ShowQuestUI but not
		/// for Initialize or OnQuestStarted.
		/// </summary>
		private bool HasIntroView(IQuest quest, bool shouldBeMandatory = false)
		{
			if (quest != null && quest.IsNew && !quest.CanComplete())
			{
				var data = quest.GetData();
				if (data != null && data.introView != null)
				{
					if (shouldBeMandatory && !data.introView.mandatory)
					{
						return false;
					}
					return !string.IsNullOrEmpty(data.introView.image) || !string.IsNullOrEmpty(data.introView.text);
				}
			}

			return false;
		}

		private bool HasIllustrationView(IQuest quest)
		{
			if (quest != null && quest.IsNew && !quest.CanComplete())
			{
				var data = quest.GetData();
				if (data != null && data.illustrationViews != null && data.illustrationViews.Length > 0)
				{
					// Only the first illustration entry decides the result, while PreloadAssets
					// still preloads every entry.
					var message = data.illustrationViews.GetFirst();

					// Displaying "illustration" only quest.  ie. not dialog
					return !string.IsNullOrEmpty(message.leftImage) || !string.IsNullOrEmpty(message.rightImage) || !string.IsNullOrEmpty(message.text);
				}
			}

			return false;
		}

		/// <summary>
		/// Starts one coroutine per view type, so illustration and intro images load concurrently.
		/// </summary>
		private void PreloadAssets(IQuest quest)
		{
			if (quest == null)
			{
				return;
			}

			var data = quest.GetData();
			if (data == null)
			{
				return;
			}

			if (data.illustrationViews != null && data.illustrationViews.Length > 0)
			{
				StartCoroutine(PreloadIllustrationViews(data.illustrationViews));
			}

			if (data.introView != null)
			{
				StartCoroutine(PreloadIntroView(data.introView));
			}
		}

		private IEnumerator PreloadIllustrationViews(IllustrationViewMessage[] messages)
		{
			for (int i = 0; i < messages.Length; ++i)
			{
				var leftImageLoadRequest = AssetManager.Instance.LoadAsset(messages[i].leftImage, typeof(UnityEngine.Sprite), true);
				// An already finished request is skipped; otherwise it is stepped once per frame
				// until MoveNext returns false, loading the left then the right image of each
				// message in turn.
				if (!leftImageLoadRequest.IsFinished)
				{
					while (leftImageLoadRequest.MoveNext())
					{
						yield return null;
					}
				}
				
				var rightImageLoadRequest = AssetManager.Instance.LoadAsset(messages[i].rightImage, typeof(UnityEngine.Sprite), true);
				if (!rightImageLoadRequest.IsFinished)
				{
					while (rightImageLoadRequest.MoveNext())
					{
						yield return null;
					}
				}
			}
		}

		private IEnumerator PreloadIntroView(IntroViewMessage message)
		{
			var imageLoadRequest = AssetManager.Instance.LoadAsset(message.image, typeof(UnityEngine.Sprite), true);
			if (!imageLoadRequest.IsFinished)
			{
				while (imageLoadRequest.MoveNext())
				{
					yield return null;
				}
			}
		}

	}
}
