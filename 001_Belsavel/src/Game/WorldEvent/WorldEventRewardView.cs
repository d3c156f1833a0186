/*
 * Dialog view shown when an event reward is earned. Configure stores the delegate and data source,
 * then fills the header, the reward image and quantity, the progress slider with its threshold
 * nodes, the grand-prize panel and the event-item count, all read from the data source. The reward
 * image is then switched on, and the controller hides it later with HideReward. The view
 * subscribes to show and hide events through a helper, and on dismissal it calls Cleanup on both
 * 3D images.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;

namespace Belsavel.Game.WorldEvent {
public class WorldEventRewardView : MonoBehaviour, IConfigurable<WorldEventRewardViewConfig>, IViewEventSubscriber, IViewDismissSubscriber {
	IWorldEventRewardViewDelegate _delegate;
	IWorldEventRewardViewDataSource _dataSource;

	#region Inspector

	[Header("Header")]
	[SerializeField]
	FontController _headerLabel;

	[SerializeField]
	[Header("Reward")]
	UI3DImage _rewardImage;

	[SerializeField]
	FontController _rewardQuantityLabel;

	[SerializeField]
	GameObject _grandPrizeBadgeContainer;

	[Header("Event Item")]
	[SerializeField]
	Image _eventItemImage;

	[SerializeField]
	FontController _currentQuantityLabel;

	[SerializeField]
	[Header("Grand Prize")]
	UI3DImage _grandPrizeImage;

	[SerializeField]
	Image _grandPrizeEventItemImage;

	[SerializeField]
	FontController _grandPrizeNeeded;

	[Header("Slider")]
	[SerializeField]
	Slider _slider;

	[SerializeField]
	GameObject[] _nodeContainers;
	
	[SerializeField]
	GameObject[] _nodeFullContainers;
	
	[SerializeField]
	GameObject[] _nodeEmptyContainers;

	#endregion

	public RectTransform RewardRect {
		get {
			return _rewardImage.GetComponent<RectTransform>();
		}
	}

	#region MonoBehaviour

	/// <summary>
	/// Subscribing in Awake and unsubscribing in OnDestroy ties the helper registration to the
	/// component's lifetime, and that registration is how OnViewDismiss reaches Cleanup.
	/// </summary>
	void Awake() {
		this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
	}

	void OnDestroy() {
		this.GetOrAddComponent<ViewShowHideHelper>().Unsubscribe(this);
	}

	#endregion

	#region IConfigurable<WorldEventRewardViewConfig>

	public void Configure (WorldEventRewardViewConfig config) {
		_delegate = config.Delegate;
		_dataSource = config.DataSource;

		ConfigureHeader();
		ConfigureReward();
		ConfigureSlider();
		ConfigureGrandPrize();
		ConfigureEventItemInfo();

		// The reward image is switched on again at every Configure because HideReward may have
		// turned it off.
		_rewardImage.gameObject.SetActive(true);
	}

	#endregion

	#region IViewDismissSubscriber implementation

	public void OnViewDismiss(GameObject view) {
		Cleanup();
	}
	
	#endregion

	#region Public Methods

	public void HideReward() {
		_rewardImage.gameObject.SetActive(false);
	}
	
	#endregion

	#region Cleanup

	void Cleanup() {
		this._rewardImage.Cleanup();
		this._grandPrizeImage.Cleanup();
	}

	#endregion

	#region Configuration

	void ConfigureHeader() {
		// Both branches pass the reward name as the format argument to the localized string; only
		// the key differs, chosen by IsUnlockReward.
		if (_dataSource.IsUnlockReward) {
			this._headerLabel.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("WORLD_EVENT:UNLOCKED_ITEM", _dataSource.RewardName);
		} else {
			this._headerLabel.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("WORLD_EVENT:EARNED_ITEM", _dataSource.RewardName);
		}
	}

	void ConfigureEventItemInfo() {
		_eventItemImage.AsyncLoadSprite(_dataSource.EventItemImageName);
		// "n0" adds group separators and no decimals, so 12345 shows as x12,345 in a culture that
		// uses commas.
		_currentQuantityLabel.text = string.Format("x{0}", _dataSource.CurrentProgress.ToString("n0"));
	}

	void ConfigureReward() {
		_rewardImage.Setup(_dataSource.RewardPrefabName, _dataSource.RewardImageName);

		_grandPrizeBadgeContainer.SetActive(_dataSource.IsRewardGrandPrize);

		// The label shows only for more than one item: a quantity of 1 hides it, and 3 shows x3.
		_rewardQuantityLabel.gameObject.SetActive(_dataSource.RewardQuantity > 1);
		if (_dataSource.RewardQuantity > 1) {
			_rewardQuantityLabel.text = string.Format("x{0}", _dataSource.RewardQuantity.ToString("n0"));
		}
	}

	void ConfigureSlider() {
		_slider.value = _dataSource.ProgressSliderValue;

		// Node i shows when i is below the threshold count, and it is full when i is below the
		// completed count, otherwise empty. Example: with 4 nodes, 3 thresholds and 2 completed,
		// nodes 0 and 1 are full, node 2 is empty and node 3 is hidden. The full and empty arrays
		// use the same i, so each needs at least as many entries as _nodeContainers.
		for (var i = 0; i < _nodeContainers.Length; i++) {
			_nodeContainers[i].SetActive(i < _dataSource.NumberOfThresholds);
			_nodeFullContainers[i].SetActive(i < _dataSource.NumberOfCompletedThresholds);
			_nodeEmptyContainers[i].SetActive(i >= _dataSource.NumberOfCompletedThresholds);
		}
	}

	void ConfigureGrandPrize() {
		this._grandPrizeImage.Setup(_dataSource.GrandPrizePrefabName, _dataSource.GrandPrizeImageName);
		_grandPrizeEventItemImage.AsyncLoadSprite(_dataSource.EventItemImageName);
		_grandPrizeNeeded.text = _dataSource.GrandPrizeThreshold.ToString("n0");
	}
	
	#endregion

	#region IWorldEventRewardViewDelegate implementation
	
	public void OnCollectPressed ()
	{
		_delegate.HandleCollectPressed();
	}
	
	#endregion
}
}
