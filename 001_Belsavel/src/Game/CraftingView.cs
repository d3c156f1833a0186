/*
 * Shows a crafting screen whose contents and decisions come from a CraftingViewController given
 * through Configure. Every time the view begins to show, it refreshes its header, arrows and
 * title, then has the controller refresh item views and queue slots. Items sit in one of two
 * lists, even or odd, and exactly one list is active at a time. Finished or received items fly as
 * icons to a target; when they land, the controller animates the slot change and, after
 * _scaleOutDuration seconds, resets the animation and refreshes the queue slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;

namespace Belsavel.Game
{
public class CraftingView : MonoBehaviour, IConfigurable<CraftingViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
{
	[SerializeField]
	private List<GameObject> _craftQueueSlots;
	[SerializeField]
	private List<GameObject> _craftEvenItemViews;
	[SerializeField]
	private List<GameObject> _craftOddItemViews;

	[SerializeField]
	private Image _headerImage;
	[SerializeField]
	private GameObject _firstSlotEmptyView;
	[SerializeField]
	private GameObject _craftListEven;
	[SerializeField]
	private GameObject _craftListOdd;
	[SerializeField]
	private GameObject _navigationArrowView;
	[SerializeField]
	private GameObject _craftQueueView;

	[SerializeField]
	private GameObject _buildingTargetView;

	[SerializeField]
	private FontController _infoText;

	[SerializeField]
	private float _flyIconDuration = 0.7f;

	[SerializeField]
	private float _scaleOutDuration = 0.3f;

	private CraftingViewController _controller;

	/// <summary>
	/// These expose the serialized lists so the controller can fill and toggle the item and slot
	/// objects itself.
	/// </summary>
	public List<GameObject> EvenItemViews { get { return _craftEvenItemViews; } }
	public List<GameObject> OddItemViews { get { return _craftOddItemViews; } }
	public List<GameObject> QueueSlotViews { get { return _craftQueueSlots; } }

	void Awake()
	{
		// Registers for show events so OnViewShowBegin runs on each show; OnDestroy removes the
		// subscription again.
		this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
	}

	void OnDestroy()
	{
		GetComponent<ViewShowHideHelper>().Unsubscribe(this);
	}

	public void Configure(CraftingViewController data)
	{
		// Must run before the view is shown, because OnViewShowBegin and RefreshUI use _controller
		// without a null check.
		_controller = data;
	}

	public void OnViewShowBegin(GameObject view)
	{
		RefreshUI();
		_controller.RefreshItemViews();
		_controller.RefreshQueueSlots();
	}

	public Transform GetFirstCraftTransform()
	{
		// Searches whichever list SetCraftCountEven left active and returns its first active item,
		// or null when none are active.
		if (_craftListEven.activeInHierarchy == true) {
			for (int i= 0; i < _craftEvenItemViews.Count; ++i) {
				if (_craftEvenItemViews[i].activeInHierarchy == true) {
					return _craftEvenItemViews[i].transform;
				}
			}
		} else {
			for (int i= 0; i < _craftOddItemViews.Count; ++i) {
				if (_craftOddItemViews[i].activeInHierarchy == true) {
					return _craftOddItemViews[i].transform;
				}
			}
		}
		return null;
	}

	public Transform GetBuildingTargetTransform() { return _buildingTargetView.transform; }

	public Vector3 QueuePosition()
	{
		return (_buildingTargetView.transform as RectTransform).position;
	}

	public void RefreshUI()
	{
		_navigationArrowView.SetActive(_controller.ShouldShowNavigationArrows());
		_infoText.text = _controller.GetCraftingTitle();
		_headerImage.AsyncLoadSprite(_controller.GetHeaderImagePath());
	}

	public bool IsPositionInQueue(UnityEngine.EventSystems.PointerEventData eventData)
	{
		// A point inside either the queue area or the building target counts; pressEventCamera
		// maps the screen point to each rect.
		bool inCraftingQueue = RectTransformUtility.RectangleContainsScreenPoint(_craftQueueView.transform as RectTransform, eventData.position, eventData.pressEventCamera);
		bool inBuildingQueue = RectTransformUtility.RectangleContainsScreenPoint(_buildingTargetView.transform as RectTransform, eventData.position, eventData.pressEventCamera);
		return (inCraftingQueue || inBuildingQueue);
	}

	public void OnNextButtonTapped()
	{
		_controller.OnNextButtonTapped();
	}

	public void OnPreviousButtonTapped()
	{
		_controller.OnPreviousButtonTapped();
	}

	public void AnimateReceivedItem(IReward reward)
	{
		// The icon flies toward the first queue slot, so _craftQueueSlots must not be empty.
		IFlyingObjectConfig rewardAnimationConfig = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, _craftQueueSlots[0].transform as RectTransform);
		rewardAnimationConfig.prefabName = "CraftingFlyingReward";
		rewardAnimationConfig.duration = _flyIconDuration;
		// The displayed reward value rises only when the icon lands, then the slots animate.
		rewardAnimationConfig.completionCallback = () => {
			reward.AddToDisplayValue();
			AnimateSlotsChange();
		};

		UI.FlyingObjectViewController.Present(new UI.FlyingObjectViewController(rewardAnimationConfig));
	}

	public void AnimateCompletedItem(string imagePath, GameObject originView)
	{
		// The icon starts at the view that finished the item and ends at the building target.
		IFlyingObjectConfig flyingObjectConfig = new FlyingObjectConfig() {
			prefabName = "CraftingFlyingReward",
			imageUrl = imagePath,
			startWorldPosition = originView.transform.position,
			targetWorldPosition = _buildingTargetView.transform.position,
			duration = _flyIconDuration,
			completionCallback = AnimateSlotsChange
		};
		FlyingObjectViewController.Present(new FlyingObjectViewController(flyingObjectConfig));
	}

	public void AnimateSlotsChange()
	{
		_controller.AnimateActiveCraftChanged();
		// A coroutine needs an active object; when inactive, the delayed reset and queue refresh
		// are skipped.
		if (isActiveAndEnabled) {
			StartCoroutine(WaitForDelay(_scaleOutDuration, ResetCompletedItemAnimation));
		}
	}

	public IEnumerator WaitForDelay(float delay, Action callback)
	{
		// WaitForSeconds uses scaled time, so a slowed time scale lengthens this delay.
		yield return new UnityEngine.WaitForSeconds(delay);
		callback();
	}

	public void ResetCompletedItemAnimation()
	{
		_controller.ResetAnimation();
		_controller.RefreshQueueSlots();
	}

	public void SetCraftCountEven(bool evenCount)
	{
		// The two lists always have opposite states, so exactly one is visible.
		_craftListEven.SetActive(evenCount);
		_craftListOdd.SetActive(!evenCount);
	}

	public void SetFirstSlotIdle(bool isIdle)
	{
		_firstSlotEmptyView.SetActive(isIdle);
	}

	public void OnCraftHighlighted(GameObject highlightedView)
	{
		// Hides the empty-slot placeholder only while the first queue slot is highlighted.
		if (_craftQueueSlots.Count > 0 && highlightedView == _craftQueueSlots[0]) {
			_firstSlotEmptyView.SetActive(false);
		}
	}

	public void OnCraftUnhighlighted()
	{
		// The placeholder comes back only if the controller reports no active slot; otherwise it
		// stays hidden.
		if (_controller.HasActiveSlot() == false) {
			_firstSlotEmptyView.SetActive(true);
		}
	}
}
}
