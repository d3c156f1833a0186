/*
 * Drives one row of a parts-needed list: it builds the row's prefab under a parent object, fills
 * it from a ConstructablePart, and answers the row's button taps. Present starts an asynchronous
 * prefab load, and only the load callback stores the view and calls Refresh, so a Refresh before
 * then does nothing. Dismiss destroys the instance by the same prefab name. The tap handlers
 * either send navigation to an optional subscriber or toggle a tooltip.
 */
using System;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game {
	public class PartsNeededItemViewController : IPoolableViewController {
        private GameObject _parentObject;
        private ConstructablePart _part;

        private PartsNeededItemView _view;
        private String _prefabName; // To destroy the instance

        private ICraftNavigationSubscriber _craftNavigationSubscriber;
        /// <summary>
        /// Held so a second info tap can close the tooltip this controller opened.
        /// </summary>
        private PartItemTooltipViewController _tooltipViewController;

		/// <summary>
		/// The subscriber is optional; without one the get-more and craft taps do nothing.
		/// </summary>
		public PartsNeededItemViewController(GameObject inParent, ConstructablePart inPart, string prefabName, ICraftNavigationSubscriber subscriber = null)
		{
			_parentObject = inParent;
			_part = inPart;
            _prefabName = prefabName;
            _craftNavigationSubscriber = subscriber;
		}

		public ConstructablePart Part
		{
			get { return _part; }
            // Setting the part does not touch the view; call Refresh afterwards to show the new
            // values.
            set
            {
                _part = value;
            }
		}

        public RectTransform ViewTransform {
            get {
                // Null until the prefab load callback has run, and null again after Dismiss.
                return _view == null ? null : _view.gameObject.transform as RectTransform;
            }
        }

		public void Present()
		{
            ShowView();
        }

        private void ShowView()
        {
            // The view is only assigned inside the load callback, which then fills it right away.
            PrefabLoader.InstantiateOnObject(_parentObject, _prefabName, obj => {
                _view = obj.GetComponent<PartsNeededItemView>();
                Refresh();
            });
        }

		public void Refresh()
		{
            if (_view != null) {
                // Every derived property is read once here; Thumbnail, NeedMoreItems and
                // CraftableItem each look the item up by PartId separately.
                _view.Configure(new PartsNeededItemViewConfig {
                    isLocked = !_part.IsUnlocked,
                    minLevel = _part.MinLevel,
                    imageName = Thumbnail,
                    amountNeeded = AmountNeeded,
                    amountOwned = AmountOwned,
                    needsParts = NeedsParts,
                    needMore = NeedMoreItems,
                    needCraft = CraftableItem,
                    showAmountOwned = ShowAmountOwned,
                    hasIngredientsToCraft = HasIngredients,
                    timeNeededString = TimeNeededString,
                    controller = this,
                });
            }
        }

        public void Dismiss()
        {
            if (_view != null) {
                PrefabLoader.DestroyObject(_view.gameObject, _prefabName);
                // Clearing the reference keeps a second Dismiss, or a later Refresh, from touching
                // the destroyed object.
                _view = null;
            }
        }

        public bool NeedsParts
        {
            // True when the owned quantity falls short of what is needed; NeedMoreItems and
            // CraftableItem both depend on it.
            get { return !_part.HasEnoughQuantity; }
        }

        public string Thumbnail
        {
            get
            {
                IAppItem item = ItemFactory.LoadById<IAppItem>(_part.PartId);
                return item.CellBoardItem.Thumbnail;
            }
        }

        public int AmountNeeded
        {
            get { return _part.QuantityNeeded; }
        }

        public int AmountOwned
        {
            get { return _part.QuantityOwned; }
        }

        public bool ShowAmountOwned
        {
            // Currency parts hide the owned count.
            get { return !_part.IsCurrency; }
        }

        /// <summary>
        /// True only for a short part whose item is base goods; CraftableItem applies the same
        /// shortage test to craft items.
        /// </summary>
        public bool NeedMoreItems
        {
            get 
            {
                if (_part == null)
                {
                    return false;
                }
                
                IAppItem item = ItemFactory.LoadById<IAppItem>(_part.PartId);
                return item.IsBaseGoods && NeedsParts; 
            }
        }

        public bool CraftableItem
        {
            get 
            {
                if (_part == null)
                {
                    return false;
                }
                
                IAppItem item = ItemFactory.LoadById<IAppItem>(_part.PartId);
                return item.IsCraft && NeedsParts; 
            }
        }

        /// <summary>
        /// Empty when the part has no entry in the craft dictionary or its entry is null; otherwise
        /// the base craft's maturity formatted by TimeUtils.FormatInShortHMS.
        /// </summary>
        public string TimeNeededString
        {
            get
            {
                if (_part == null)
                {
                    return string.Empty;
                }

                if (!GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.ContainsKey(_part.PartId))
                {
                    return string.Empty;
                }

                AppCraftMessage message = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_part.PartId);

                if (message == null)
                {
                    return string.Empty;
                }

                return TimeUtils.FormatInShortHMS(message.BaseCraft.maturity);
            }
        }

        /// <summary>
        /// Uses the same craft-dictionary lookup as TimeNeededString, and answers false wherever
        /// that one answers empty.
        /// </summary>
        public bool HasIngredients
        {
            get
            {
                if (_part == null)
                {
                    return false;
                }

                if (!GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.ContainsKey(_part.PartId))
                {
                    return false;
                }

                AppCraftMessage message = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_part.PartId);

                if (message == null)
                {
                    return false;
                }

                return message.HasIngredients();
            }
        }

		/// <summary>
		/// The subscriber is cleared after the first call, so navigation fires at most once for
		/// this controller; CraftTapped shares that same one-shot subscriber.
		/// </summary>
		public void GetMoreTapped()
		{
			if (_craftNavigationSubscriber != null)
			{
				_craftNavigationSubscriber.OnNavigateToSourceBuilding(_part.PartId);
				_craftNavigationSubscriber = null;
			}
		}

		public void CraftTapped()
		{
			if (_craftNavigationSubscriber != null)
			{
				_craftNavigationSubscriber.OnNavigateToSourceBuilding(_part.PartId);
				_craftNavigationSubscriber = null;
			}
		}

		public void InfoTapped()
		{
	        // Toggles the tooltip: a new one is built and presented when none is held or the held
	        // one is no longer showing, otherwise the open one is dismissed. It needs the view to
	        // be loaded, since the tooltip is anchored to it.
	        if (_tooltipViewController == null || !_tooltipViewController.IsShowing)
	        {
                _tooltipViewController = new PartItemTooltipViewController(_view.gameObject.transform as RectTransform, _view.InfoButtonView, _part);
                PartItemTooltipViewController.Present(_tooltipViewController);
	        }
	        else
	        {
                _tooltipViewController.Dismiss();
                _tooltipViewController = null;
	        }
        }
    }
}
