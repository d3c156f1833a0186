/*
 * Adapts a list of shop items for the collection view: it reports the element count, the same
 * fixed size for every cell, and the item at each index, and keeps one ShopItemViewController per
 * reused ShopItemView cell. ReloadShopItemList swaps in a list only when it is a different object,
 * works out which index should get the highlight arrow, and reconfigures the view with this object
 * as provider. The arrow is attached when the matching cell is set up. It is undone when that cell
 * is cleaned up, tapped, or the whole controller is cleaned up. Taps on tappable items go to the
 * shop controller; other taps open the locked-item dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using Belsavel.Actions;


namespace Belsavel.Game {
	public class ShopItemCollectionViewController : ICollectionElementDataProvider<IAppItem>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider {
		private ShopItemCollectionView _collectionView;
		private List<IAppItem> _shopItemList;
		/// <summary>
		/// The collection view recycles cells, so the key is the view instance. A reused view keeps
		/// its controller, and that controller's Index is reassigned on each setup.
		/// </summary>
		private Dictionary<ShopItemView, ShopItemViewController> _itemViewControllers = new Dictionary<ShopItemView, ShopItemViewController>();
		private ShopViewController _shopViewController;
		private GameActionHighlightTransform _highlightAction;
		/// <summary>
		/// Index into the current item list of the item that gets the arrow; -1 when no item
		/// matches.
		/// </summary>
		private int _highlightItemIndex = -1;
		
		/// <summary>
		/// Static, so every instance shares it. It is returned as both the preferred and the
		/// minimum size, and the flexible sizes are 0, so cells never stretch.
		/// </summary>
		public static Size cellSize = new Size(150f, 180f);
		
		public int HighlightItemIndex {
			get {
				return _highlightItemIndex;
			}
		}
		
		public ShopItemCollectionViewController(ShopItemCollectionView inView, ShopViewController inController)
		{
			_collectionView = inView;
			_shopViewController = inController;
			_shopItemList = null;
		}
		
		public void ReloadShopItemList(List<IAppItem> itemList) {
            // This compares references. Passing the same list object again, even with changed
            // contents, skips reinitializing. RefreshElementWithItemId reloads a single row.
            if (_shopItemList != itemList) {
                _shopItemList = itemList;
                InitializeData();
            }
		}
		
		private void InitializeData() {
            // Reset first, so that a list without the highlighted id, or with the arrow turned
            // off, ends at -1. Only the first match counts: ids [5, 8, 8] with HighlightItemId 8
            // give index 1.
            _highlightItemIndex = -1;
            if (_shopItemList != null) {
                for (int i = 0; i < _shopItemList.Count; i++) {
                    IAppItem appItem = _shopItemList[i];
                    
                    if (_shopViewController.ShowHighlightArrow && appItem.ItemId == _shopViewController.HighlightItemId) {
                        _highlightItemIndex = i;
                        break;
                    }
                }
            }
            
            // This runs for a null list as well; GetElementsCount then reports 0 elements.
            _collectionView.Configure(this);
        }
		
		public void RefreshElementWithItemId(int itemId) {
			// Uses the first position holding that id. If the id is absent (-1), nothing is
			// reloaded.
			var elementIndex = GetIndexForItemId(itemId);
			if (elementIndex != -1)
				_collectionView.ReloadIndex(elementIndex);
		}
		
		public void Cleanup()
		{
			foreach (KeyValuePair<ShopItemView, ShopItemViewController> entry in _itemViewControllers) {
				var itemViewController = entry.Value;
				// Each cell's arrow is undone before its controller is cleaned up.
				// CleanupHighlightArrow acts only for the highlighted index, so the other cells
				// pass through unchanged.
				CleanupHighlightArrow(itemViewController.Index);
				itemViewController.Cleanup();
			}
			
			_itemViewControllers.Clear();
		}
		
		public int GetElementsCount() {
			if (_shopItemList == null) {
				return 0;
			} else {
				return _shopItemList.Count;
			}
		}
		
		public string GetElementName(int index) {
			return "ShopItemCell";
		}
			
		public string GetStandinName(int index) {
			return "-------";
		}
		
		public Size GetElementSize(int index) {
			return cellSize;
		}
		
		public Size GetElementMinSize(int index) {
			return cellSize;
		}
		
		public int GetElementFlexibleWidth(int index) {
			return 0;
		}
		
		public int GetElementFlexibleHeight(int index) {
			return 0;
		}

		public void OnSetupElement(ICollectionViewElement element) {
			var shopItemView = element as ShopItemView;

			// A recycled view gets its existing controller updated with the new index and
			// reloaded, rather than a second controller.
			if (_itemViewControllers.ContainsKey(shopItemView)) {
				_itemViewControllers[shopItemView].Index = element.Index;
				_itemViewControllers[shopItemView].ReloadData();
			} else {
				var itemViewController = new ShopItemViewController(shopItemView, this, element.Index);
				ShopItemViewController.Present (itemViewController);

				_itemViewControllers[shopItemView] = itemViewController;
			}

			// This runs on every setup. SetupHighlightArrow clears ShowHighlightArrow the first
			// time it succeeds, so later setups of that index create no new arrow until the shop
			// controller sets the flag again.
			SetupHighlightArrow(element.Index, shopItemView.HighlightArrowTarget);
		}
		
		public void OnCleanupElement (ICollectionViewElement element) {
			var shopItemView = element as ShopItemView;
			
			if (_itemViewControllers.ContainsKey(shopItemView)) {
				_itemViewControllers[shopItemView].Cleanup();
				_itemViewControllers.Remove(shopItemView);
			}
			
			CleanupHighlightArrow(element.Index);
		}
		
		public IAppItem GetElementData(int index) {
			// A null list or an index past the end returns the shared NullAppItem.Instance instead
			// of throwing.
			if (_shopItemList == null || (index >= _shopItemList.Count)) {
				return NullAppItem.Instance;
			}
			
			return _shopItemList[index]; 
		}
		
		public void OnItemSelected(int index) {
			var appItem = GetElementData(index);
			// An item is tappable only when it is unlocked and the player is not at the maximum
			// count allowed for the current city hall level.
			if (appItem.IsUnlocked && !appItem.HasMaxNumberForCityHallLevel())
			{
				_shopViewController.OnItemTapped(appItem.ItemId);
			} else {
				var itemLockedController = new ShopItemLockedViewController(appItem);  //show locked dialog
				ShopItemLockedViewController.Present(itemLockedController);	
			}
			
			//fairly safe to do this here... whether it shows the arrow doesn't really matter because it will cleanup on destroy
			CleanupHighlightArrow(index);
		}
		
		public void ToggleTooltip(RectTransform view, RectTransform sourceButton, int index) {
			_shopViewController.ToggleTooltip(view, sourceButton, (GetElementData(index)).ItemId);
		}
		
		public void SetupHighlightArrow(int elementIndex, Transform target) {
			// Both the shop controller's flag and a matching index are needed. Clearing the flag
			// afterwards makes this a one-shot.
			if (_shopViewController.ShowHighlightArrow && elementIndex == HighlightItemIndex) {
				_highlightAction = new GameActionHighlightTransform(target, _shopViewController.DismissHighlightArrowOnTouch, direction: _shopViewController.HighlightArrowDirection);
				_highlightAction.Execute();	
				
				_shopViewController.ShowHighlightArrow = false;
			}
		}
		
		public void CleanupHighlightArrow(int elementIndex) {
			// The null check makes repeated calls harmless once the arrow has been undone.
			if (_highlightAction != null && elementIndex == HighlightItemIndex) {
				_highlightAction.Undo();
				_highlightAction = null;
			}
		}
		
		public void RefreshScrolling(bool scrollingEnabled) 
		{
			_collectionView.RefreshScrolling(scrollingEnabled);
		}
		
		public bool IsScrollingEnabled {
			get {
				return _shopViewController.IsScrollingEnabled;
			}
		}
		
		public float ScrollPosition {
			get {
				return _collectionView.ScrollPosition;
			}
			set {
				_collectionView.ScrollPosition = value;
			}
		}

		public bool ShouldShowNoItemsLabel => _shopViewController.ShouldShowNoItemsLabel;

		/// <summary>
		/// Linear scan that returns the first matching position, or -1 when no item has the id.
		/// </summary>
		private int GetIndexForItemId(int itemId) {
			for (int i = 0; i < _shopItemList.Count; i++) {
				var appItem = _shopItemList[i]; 
				if (itemId == appItem.ItemId) {
					return i;
				}
			}

			return -1;
		}
	}
}
