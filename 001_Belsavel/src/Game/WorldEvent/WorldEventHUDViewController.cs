/*
 * Shows the world-event button on the HUD and feeds it its data. Present instantiates the
 * "EventHUDButton" prefab under the parent container. Once it loads, the controller gives itself
 * to the view as both delegate and data source, then subscribes to the event manager, the HUD
 * container, the shop button and the event-item display value. Those handlers toggle the view's
 * hidden flags or refresh it. Dismiss removes the subscriptions and destroys the view, and
 * HandleRewardReceived also calls it once CanCollectDoobers is false.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent {

public class WorldEventHUDViewController : IWorldEventHUDViewDelegate, IWorldEventHUDViewDataSource {

	WorldEventHUDView 			_view;
	WorldEventHUDContainer 		_parentContainer;
	HUDShopButtonViewController _hudShopButtonViewController;

	IAppWorldEventManager _worldEventManager;

	/// <summary>
	/// Cached threshold index. It stays null until CurrentThresholdIndex first reads it or
	/// HandleRewardReceived sets it, so ThresholdValue keeps the last known index between rewards.
	/// </summary>
	int? _currentThresholdIndex = null;

	public const string kEventItemIconRegistryKey = "HUD_EVENT_ITEM_ICON";

	public WorldEventHUDViewController (WorldEventHUDContainer parentContainer, HUDShopButtonViewController shopButtonViewController, IAppWorldEventManager worldEventManager)
	{
		_parentContainer = parentContainer;
		_hudShopButtonViewController = shopButtonViewController;
		_worldEventManager = worldEventManager;
	}

	public static void Present(WorldEventHUDViewController controller) {
		controller.ShowView();		
	}

	/// <summary>
	/// The prefab loads through a callback, so _view and the listeners exist only after that
	/// callback runs.
	/// </summary>
	void ShowView() {
		PrefabLoader.InstantiateOnObject(_parentContainer.gameObject, 
		                                 "EventHUDButton",
		                                 (GameObject obj) => {
			_view 				= obj.GetComponent<WorldEventHUDView>();
			var config 			= new WorldEventHUDViewConfig();
			config.Delegate 	= this;
			config.DataSource 	= this;

			_view.Configure(config);
			// Listeners are added only after Configure, so no handler reaches an unconfigured
			// view. Each one is taken off again in RemoveListeners.
			AddListeners();
		});
	}

	/// <summary>
	/// A second call does nothing because _view is cleared after the first. Listeners come off
	/// before the view is destroyed, so later events never reach the two handlers that use _view
	/// without a null check.
	/// </summary>
	public void Dismiss() {
		if (_view != null) {
			RemoveListeners();
			_view.Cleanup();
			UnityEngine.Object.Destroy(_view.gameObject);
			_view = null;
		}
	}

	void AddListeners() {
		_worldEventManager.OnRewardReceived 	+= HandleRewardReceived;
		_parentContainer.HUDStackStateWillHideEventHUD 		+= OnHUDStackStateWillHideEventHUD;
		_hudShopButtonViewController.OnExpandedStateChanged += OnHUDShopButtonExpandedStateChanged;

		DisplayValueManager.RegisterOnValueChanged<int>(AppDisplayValueManager.kEventItemKey, OnEventDisplayValueChanged);
	}

	void RemoveListeners() {
		_worldEventManager.OnRewardReceived 	-= HandleRewardReceived;
		_parentContainer.HUDStackStateWillHideEventHUD 		-= OnHUDStackStateWillHideEventHUD;
		_hudShopButtonViewController.OnExpandedStateChanged -= OnHUDShopButtonExpandedStateChanged;

		DisplayValueManager.UnregisterOnValueChanged<int>(AppDisplayValueManager.kEventItemKey, OnEventDisplayValueChanged);
	}

	/// <summary>
	/// This needs no null check because the handler is subscribed only while _view is set.
	/// </summary>
	void OnHUDStackStateWillHideEventHUD (bool hidden) {
		_view.IsHidden = hidden;
	}

	void OnHUDShopButtonExpandedStateChanged (bool expanded) {
		_view.IsHiddenByShop = expanded;
	}

	/// <summary>
	/// When collection is over, the HUD button is removed. Otherwise the cached index is refreshed
	/// before Refresh so ThresholdValue reads the new threshold. If the manager's index is null
	/// here, the cache empties and the next read falls back to 0.
	/// </summary>
	void HandleRewardReceived () {
		var hasEvent = _worldEventManager.CanCollectDoobers;

		if (!hasEvent) {
			Dismiss();
		} else {
			_currentThresholdIndex = _worldEventManager.CurrentThresholdIndex;
			if (_view != null) {
				_view.Refresh();
			}
		}
	}

	void OnEventDisplayValueChanged (bool adjusted) {
		if (_view != null) {
			_view.RefreshUserCount();
		}
	}

	/// <summary>
	/// Example: a null manager index gives 0, and an index of 2 gives 2. The value sticks until
	/// HandleRewardReceived overwrites the cache.
	/// </summary>
	int CurrentThresholdIndex {
		get {
			if (!_currentThresholdIndex.HasValue) {
				_currentThresholdIndex = !_worldEventManager.CurrentThresholdIndex.HasValue ? 0 : _worldEventManager.CurrentThresholdIndex.Value;
			}
			return _currentThresholdIndex.Value;
		}
	}

	/// <summary>
	/// Null when the manager has no current threshold index. Callers such as RewardPrefab then
	/// return null too.
	/// </summary>
	WorldEventItemReward NextReward {
		// This reads the manager's live index, not the cached one.
		get {
			if(!_worldEventManager.CurrentThresholdIndex.HasValue) {
				return null;
			}
			return _worldEventManager.Rewards[_worldEventManager.CurrentThresholdIndex.Value];
		}
	}

	IAppItem NextRewardItem {
		get {
			var reward = NextReward;
			if (reward == null) {
				return null;
			}
			return ItemFactory.LoadById<IAppItem>(reward.ItemId);
		}
	}

	#region IWorldEventHUDViewDataSource implementation

	/// <summary>
	/// Thumbnail is read without a null check, so the event item id must resolve to an item.
	/// </summary>
	public string ItemImageName {
		get {
			var icon = ItemFactory.LoadById<ICellBoardItem>(_worldEventManager.EventItemId);
			return icon.Thumbnail;
		}
	}
	
	public string RewardPrefab {
		get {
			var item = NextRewardItem;
			return item != null ? item.UIImagePrefabName : null;
		}
	}
	
	public string RewardImageName {
		get {
			var item = NextRewardItem;
			return item != null ? item.CellBoardItem.Thumbnail : null;
		}
	}
	
	public string BackgroundImageName {
		get { return _worldEventManager.HUDBackgroundImageName; }
	}
	
	public int CurrentValue {
		get {
			return DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.kEventItemKey);
		}
	}
	
	/// <summary>
	/// This uses the cached index, so with the 0 fallback it shows the first threshold.
	/// </summary>
	public int ThresholdValue {
		get {
			return _worldEventManager.Thresholds[CurrentThresholdIndex];
		}
	}

	public long TimeRemaining {
		get {
			return _worldEventManager.TimeRemaining;
		}
	}

	/// <summary>
	/// With 4 rewards, an index of 3 gives true and 2 gives false. A null index compares unequal to
	/// 3, so it gives false.
	/// </summary>
	public bool RewardIsGrandPrize {
		get {
			var index = _worldEventManager.CurrentThresholdIndex;
			return index == _worldEventManager.Rewards.Length - 1 && index != null;
		}
	}

	#endregion

	#region IWorldEventHUDViewDelegate implementation
	
	/// <summary>
	/// The full event view opens immediately, and this controller keeps no reference to it.
	/// </summary>
	public void HandleButtonPressed ()
	{
		WorldEventViewController.Present(new WorldEventViewController(),
		                                 ViewPresentation.Immediate);
	}
	
	#endregion
}
}
