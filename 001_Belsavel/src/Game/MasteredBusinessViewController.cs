/*
 * Shows and hides the panel for a mastered business cell. Configure binds the business behaviour,
 * and Present queues a request whose ShowView reuses or creates the dialog, after which Refresh
 * configures the view and makes it follow the business. Refresh closes the panel once the business
 * is no longer mastered and does nothing before a view exists. While the view is up the controller
 * listens to a static refresh event shared by all instances, and OnViewDismiss undoes the
 * listener, the request, the view subscription and any pending delayed dismissal.
 */
using System;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
	public class MasteredBusinessViewController : IContextualCellViewController, IConfigurable<MonoBehaviour>, IViewEventSubscriber, IViewDismissSubscriber
	{
		private MasteredBusinessView _masteryBusinessView;
		private PresentViewRequest _presentViewRequest;
		private BusinessCellBehaviour _businessBehaviour;
		private CoroutineHelper _dismissCoroutineHelper;
		private FollowTransformUIObject _followTransformUIObject;

		private FollowTransformUIObject FollowTransformUIObject
		{
			get
			{
				return _followTransformUIObject ?? (_followTransformUIObject = _masteryBusinessView.GetOrAddComponent<FollowTransformUIObject>());
			}
		}

		/// <summary>
		/// Being static, one raise reaches every controller whose view is shown, and the empty
		/// delegate keeps the event from being null when no one listens.
		/// </summary>
		private static event Action TriggerOrderBoardRefresh = delegate {};

		private string kOpenBusinessAudioPrefix = "tapBusiness";

		public void Present()
		{
			// For an unmastered business no request is queued at all.
			if(!_businessBehaviour.IsMastered)
			{
				return;
			}
			
			_presentViewRequest = new PresentViewRequest(
				ShowView,
				ViewPresentation.Immediate
			);
			
			_presentViewRequest.Push();
		}
		
		public void Dismiss()
		{
			if(_presentViewRequest != null)
			{
				_presentViewRequest.Cancel();
			}
			if(_masteryBusinessView != null)
			{
				_masteryBusinessView.GetComponent<ReusableView>().Hide();
				// Deselects only when this business is still selected and this controller type is
				// its sole contextual behaviour, so a cell with other contextual views keeps its
				// selection.
				if(_businessBehaviour != null
				   && SelectionManager.Instance.IsSelected(_businessBehaviour.gameObject)
				   && ContextualCellBehaviour.HasOnlyContextualCellBehaviourType(_businessBehaviour, typeof(MasteredBusinessViewController)))
				{
					SelectionManager.Instance.Deselect();
				}
			}
		}
		
		public void Configure(MonoBehaviour data)
		{
			// The cast throws if the behaviour is not a BusinessCellBehaviour. Refresh then
			// returns at once unless a view has already been shown.
			_businessBehaviour = (BusinessCellBehaviour)data;
			Refresh();
		}
		
		private void ShowView()
		{
			Singleton<AudioController>.Instance.PlaySFXForAction(kOpenBusinessAudioPrefix, 1);
			_presentViewRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>(
				"MasteredBusinessDialog",
				delegate(ReusableView reusableView)
				{
					// The listener is added only once the view exists, matching its removal in
					// OnViewDismiss.
					AddListeners();
					_masteryBusinessView = reusableView.GetComponent<MasteredBusinessView>();
					Refresh();
					reusableView.SubscribeToViewEvents(this);
					reusableView.Show();
				}
			);
		}
		
		public void Refresh()
		{
			if(_masteryBusinessView == null)
			{
				return;
			}

			if (!_businessBehaviour.IsMastered)
			{
				Dismiss();
				return;
			}

			var config = ItemFactory.LoadById<IAppItem>(_businessBehaviour.GetCell().ItemId);

			// FollowTransformUIObject is added lazily to the view, so this line relies on the view
			// check above.
			FollowTransformUIObject.TargetTransform = _businessBehaviour.transform;

			_masteryBusinessView.Configure(new MasterBusinessViewConfig { controller = this, businessName = config.Item.Name });
		}
		
		private void DismissAfterDelay(float delay)
		{
			// The coroutine handle is kept so OnViewDismiss can stop the delayed dismissal if the
			// view closes first, and the callback clears it before dismissing.
			var delayedAction = new DelayedAction(OnDismissAfterFullyMasteredDelay, delay);
			
			_dismissCoroutineHelper = CoroutineHelper.StartCoroutine(
				delayedAction.ProcessAfterDelay()
			);
		}
		
		public void OnViewDismiss(GameObject view)
		{
			RemoveListeners();
			
			_presentViewRequest.Remove();
			if(_masteryBusinessView != null)
			{
				_masteryBusinessView.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
			}
			if (_dismissCoroutineHelper != null)
			{
				_dismissCoroutineHelper.Stop();
				_dismissCoroutineHelper = null;
			}
		}

		private void AddListeners()
		{
			TriggerOrderBoardRefresh += HandleTriggerOrderBoardRefresh;
		}

		private void RemoveListeners()
		{
			TriggerOrderBoardRefresh -= HandleTriggerOrderBoardRefresh;
		}

		private void HandleTriggerOrderBoardRefresh()
		{
			Refresh();
		}

		public GameObject SelectableObject
		{
			get
			{
				return _businessBehaviour.gameObject;
			}
		}
		
		public int DailyRevenue
		{
			get
			{
				return _businessBehaviour.DailyRevenueWhenMastered;
			}
		}
		
		public string HeaderImagePath
		{
			get
			{
				// Subcategory 3 gives "header_industry_3.png".
				return "header_industry_" + _businessBehaviour.BusinessSubcategory + ".png";
			}
		}
		
		private void OnDismissAfterFullyMasteredDelay()
		{
			_dismissCoroutineHelper = null;
			Dismiss();
		}

		public void OnCloseButtonPressed()
		{
			Dismiss();
		}
	}
}
