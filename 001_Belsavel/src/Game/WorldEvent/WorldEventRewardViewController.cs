/*
 * Drives the reward dialog for one completed threshold of the event. Present pushes ShowView on
 * the presentation queue. ShowView creates "EventRewardDialog", hides the HUD through the HUD
 * stack, and configures the view with this controller as delegate and data source. Collect or the
 * Android back button calls Dismiss, which restores the HUD and flies the reward from the reward
 * image before hiding the dialog. Data comes from the manager's Rewards and Thresholds arrays: the
 * completed index picks the earned reward, and the last entries give the grand prize.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent {
public class WorldEventRewardViewController : IWorldEventRewardViewDataSource, IWorldEventRewardViewDelegate, IViewEventSubscriber, IViewDismissSubscriber {

	IAppWorldEventManager _dataSource;

	WorldEventRewardView _view;
	int _completedRewardIndex;

	public WorldEventRewardViewController(int completedRewardIndex, IAppWorldEventManager worldEventManager) {
		_completedRewardIndex = completedRewardIndex;
		_dataSource = worldEventManager;
	}

	#region ViewLoading

	public static void Present(WorldEventRewardViewController controller, ViewPresentation mode) {
		ViewPresentationManager.Instance.Push(controller.ShowView, mode);
	}

	public void ShowView() {
		Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
		ViewManagerRegistry.MainViewManager.Create<Dialog>("EventRewardDialog", dialog => {

			// The hidden state pushed here is removed in Dismiss, so the HUD stays hidden only
			// while the dialog is up.
			HUDStack.Instance.Push(HUDStack.State.Hidden);

			_view = dialog.GetComponent<WorldEventRewardView>();
			_view.Configure(new WorldEventRewardViewConfig {
				Delegate = this,
				DataSource = this
			});
			
			dialog.GetOrAddComponent<AndroidBackButtonCallbackBehaviour>().Callback = new AndroidBackButtonCallback(Dismiss);
			dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
			dialog.SubscribeToViewEvents(this);
			dialog.Show();
		});
	}

	public void Dismiss() {
		if (_view != null) {
			// The local copy keeps the view for the animation callback, because _view is cleared
			// right after the animation starts.
			var dismissingView = _view;
			
			HUDStack.Instance.Remove(HUDStack.State.Hidden);
			
			AnimateReward(_view.RewardRect, loadedView => {
				dismissingView.HideReward();
				dismissingView.GetComponent<Dialog>().Hide();
			});
		}

		// _view is cleared outside the check, so a second Dismiss, such as back followed by
		// collect, does not animate again.
		_view = null;
	}

	#endregion

	#region IViewDismissSubscriber implementation

	public void OnViewDismiss(GameObject view) {
		ViewPresentationManager.Instance.Remove(ShowView);
		view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
	}
	
	#endregion

	/// <summary>
	/// A zero or negative quantity skips the flight and calls onViewLoaded(null) at once, so the
	/// dialog still hides.
	/// </summary>
	void AnimateReward(RectTransform source, Action<GameObject> onViewLoaded) {
		var reward = ItemReward;
		if (reward.ItemQuantity <= 0) {
			onViewLoaded(null);
			return;
		}

		IRewardDescriptor descriptor = new RewardDescriptor {
			ItemId      = reward.ItemId,
			ItemQuantity = reward.ItemQuantity,
		};

		var rewardObject = RewardFactoryManager
			.GetFactory()
			.MakeRewardsWithDescriptor(descriptor)
			.GetFirst();
		// The amount comes off the displayed value before the flight and is added back on
		// completion, so the shown count rises only when the item lands.
		rewardObject.RemoveFromDisplayValue();
		
		var config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(rewardObject, source);
		config.prefabName = "HUDFlyingObject";
		config.viewLoadedCallback = onViewLoaded;
		config.completionCallback = () => rewardObject.AddToDisplayValue();

		FlyingObjectViewController.Present(new FlyingObjectViewController(config));
	}

	#region Extra Info Getters

	WorldEventItemReward ItemReward {
		get {
			return _dataSource.Rewards[_completedRewardIndex];
		}
	}

	WorldEventItemReward GrandPrizeItemReward {
		get {
			return _dataSource.Rewards.GetLast();
		}
	}

	IAppItem RewardItem {
		get {
			return ItemFactory.LoadById<IAppItem>(this.ItemReward.ItemId);
		}
	}

	IAppItem GrandPrizeItem {
		get {
			return ItemFactory.LoadById<IAppItem>(this.GrandPrizeItemReward.ItemId);
		}
	}

	IAppItem EventItem {
		get {
			return ItemFactory.LoadById<IAppItem>(_dataSource.EventItemId);
		}
	}

	#endregion


	#region IWorldEventRewardViewDataSource implementation

	public string RewardName {
		get { return this.RewardItem.Item.Name; }
	}

	public string RewardPrefabName {
		get { return this.RewardItem.UIImagePrefabName; }
	}

	public string RewardImageName {
		get { return this.RewardItem.CellBoardItem.Thumbnail; }
	}

	public int RewardQuantity {
		get { return ItemReward.ItemQuantity; }
	}

	/// <summary>
	/// With 4 thresholds, index 3 is the grand prize. This compares against Thresholds rather than
	/// Rewards, so the two arrays must have matching lengths.
	/// </summary>
	public bool IsRewardGrandPrize {
		get { return _completedRewardIndex == _dataSource.Thresholds.Length - 1; }
	}

	public bool IsUnlockReward {
		get { return this.ItemReward.IsUnlock; }
	}

	public string EventItemImageName {
		get { return this.EventItem.CellBoardItem.Thumbnail; }
	}

	public int CurrentProgress {
		get {
			return DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.kEventItemKey);
		}
	}

	public string GrandPrizePrefabName {
		get { return this.GrandPrizeItem.UIImagePrefabName; }
	}

	public string GrandPrizeImageName {
		get { return this.GrandPrizeItem.CellBoardItem.Thumbnail; }
	}

	public int GrandPrizeThreshold {
		get { return _dataSource.Thresholds.GetLast(); }
	}

	public float ProgressSliderValue {
		get { return MathUtils.GetProgressThroughThresholds(this.CurrentProgress, _dataSource.Thresholds); }
	}

	/// <summary>
	/// This is one less than the threshold count: 5 thresholds enable nodes 0 to 3 in the view's
	/// slider.
	/// </summary>
	public int NumberOfThresholds {
		get { return _dataSource.Thresholds.Length - 1; }
	}

	/// <summary>
	/// The index is zero-based, so completing index 1 marks two nodes full.
	/// </summary>
	public int NumberOfCompletedThresholds {
		get { return _completedRewardIndex + 1; }
	}

	#endregion

	#region IWorldEventRewardViewDelegate implementation
	
	public void HandleCollectPressed ()
	{
		Dismiss();
	}
	
	#endregion
}
}
