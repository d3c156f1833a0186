/*
 * Builds and drives a tooltip for one craft recipe, looked up by id when the controller is
 * constructed. Present starts an asynchronous load of the "CraftTooltip" view; when it arrives,
 * ReloadData pushes lock state, parts, name, mastery gap, storage count and craft time into the
 * view and anchors it to the parent. Dismiss and RemoveView end the tooltip and clear the view
 * reference that IsShowing reports on.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game {
public class CraftingTooltipViewController
{
	private CraftingTooltipView _tooltipView;
	private RectTransform _parentTransform;
	private AppCraftMessage _craftItem;
	private Direction? _direction;
	/// <summary>
	/// Created up front so Dismiss can call Cancel even if Present never ran.
	/// </summary>
	private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

	public CraftingTooltipViewController(RectTransform inParent, int craftId, Direction? direction = null, bool locked = false)
	{
		_parentTransform = inParent;
		_craftItem = AppCraftList.Instance.LoadById(craftId);
		_direction = direction;
	}

	public static void Present(CraftingTooltipViewController controller)
	{
		controller.ShowView();
	}

	private void ShowView()
	{
		// The callback runs only after the load finishes, so _tooltipView stays null until then.
		_viewLoadRequest = ViewManagerRegistry.MainViewManager.Create<Tooltip>("CraftTooltip", tooltip => {
			_tooltipView = tooltip.GetComponent<CraftingTooltipView>();

			// Needs _tooltipView assigned on the line above, since ReloadData calls Configure on
			// it.
			ReloadData();

			// With no explicit direction, the offset set on the view itself is used.
			if (_direction == null) {
				tooltip.Offset = _tooltipView.Offset;
			}
			tooltip.ShowOnView(_parentTransform, _direction);
		});
	}

	public void Dismiss()
	{
		// Cancelling first means a load still pending cannot show the tooltip after it was
		// dismissed.
		_viewLoadRequest.Cancel();
		if (_tooltipView != null) {
			_tooltipView.GetComponent<Tooltip>().Hide();
			_tooltipView = null;
		}
	}

	public void RemoveView()
	{
		if (_tooltipView != null) {
			// Destroys the object outright, with no hide, and leaves any pending load running.
			UnityEngine.Object.Destroy(_tooltipView.gameObject);
			_tooltipView = null;
		}
	}

	public bool IsShowing
	{
		get {
			return _tooltipView != null;
		}
	}

	public bool IsLocked
	{
		get {
			// An unknown craft id counts as locked.
			if (_craftItem == null) {
				return true;
			}
			return !_craftItem.IsUnlocked();
		}
	}

	public List<Belsavel.Crafting.CraftPartMessage> ItemsNeeded
	{
		get {
			if (_craftItem == null) {
				return null;
			}
			return _craftItem.BaseCraft.parts;
		}
	}

	public string ItemName
	{
		get {
			if (_craftItem == null) {
				return string.Empty;
			}
			return _craftItem.GetProductItem().Item.Name;
		}
	}

	public int AmountToUnlock
	{
		get {
			if (_craftItem == null) {
				return 0;
			}
			// Not clamped: with 10 stars required and 12 already earned this returns -2.
			return _craftItem.requiredMasteryStars - AppUserStats.Instance.MasteryStarHistoricalTotal;
		}
	}

	public int AmountInStorage
	{
		get {
			if (_craftItem == null) {
				return 0;
			}
			return CellBoard.BoardStorageManager.Instance.GetNumberInStorage(_craftItem.ProductItemId);
		}
	}

	public int TimeToCraft
	{
		get {
			if (_craftItem == null) {
				return 0;
			}
			return _craftItem.GetMaturity();
		}
	}

	public void ReloadData()
	{
		// Call only while a view is loaded; _tooltipView is dereferenced with no check.
		_tooltipView.Configure(
			new CraftingTooltipViewConfig() {
				isLocked = IsLocked,
				itemsNeeded = ItemsNeeded,
				itemName = ItemName,
				amountNeededToUnlock = AmountToUnlock,
				amountInStorage = AmountInStorage,
				timeToCraft = TimeToCraft,
				controller = this
			}
		);
	}
}
}
