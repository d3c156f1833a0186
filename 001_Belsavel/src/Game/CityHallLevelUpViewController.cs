/*
 * Runs the city hall level-up dialog: it lists the items and crafts of the new level, serves those
 * cells to the dialog's collection view, animates the permits when the dialog closes, and
 * afterwards takes the player to whatever cell was tapped. The constructor merges granted items
 * and unlocked items into one item list and keeps the crafts apart, so collection indexes cover
 * the items first and the crafts after them. Present queues ShowView, and ShowView builds the
 * popup and subscribes this controller to its events. A tap stores the index and hides the popup.
 * OnViewHideBegin starts the permit animations, and OnViewDismiss unregisters the controller and
 * then runs either the supplied dismiss action or OnDismissActionComplete, which acts on the
 * stored tap.
 */
using Belsavel.Actions;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
    public class CityHallLevelUpViewController : ICollectionElementDataProvider<ItemQuantityMessage>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider, IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Duration handed to the board-cell highlight in OnDismissActionComplete, used only in the
        /// train station, base goods and storage branch.
        /// </summary>
        private const float CELL_HIGHLIGHT_DURATION = 10f;
        private CityHallLevelUpView _levelUpView = null;
        private int _cityHallLevel = 0;
        private Action _onDismissAction;

        /// <summary>
        /// Item part of the collection: the granted items, then the unlocked items, so an element
        /// index below this list's Count reads straight from it.
        /// </summary>
        private List<ItemQuantityMessage> _nextLevelItems = new List<ItemQuantityMessage>();
        /// <summary>
        /// Craft part of the collection, placed after the items; the constructor stores the
        /// caller's list itself rather than a copy, so changes to that list show here.
        /// </summary>
        private List<AppCraftMessage> _nextLevelCrafts = new List<AppCraftMessage>();
        /// <summary>
        /// Cell views currently showing a permit, added in OnSetupElement and dropped in
        /// OnCleanupElement, so OnViewHideBegin can fly each permit from its own cell image.
        /// </summary>
        private List<CityHallLevelUpItemView> _permitItemViews = new List<CityHallLevelUpItemView>();

        /// <summary>
        /// One fixed size, returned as both the size and the minimum size of every cell, with zero
        /// flexible width and height.
        /// </summary>
        private Belsavel.UI.Size _cellSize = new Belsavel.UI.Size(200, 270);

        // Preload all the unlockable goods for the next level
        public CityHallLevelUpViewController(List<IAppItem> unlockedItemList, List<ItemQuantityMessage> grantedItems, List<AppCraftMessage> unlockedCraftList, int cityHallLevel, Action OnDismissAction = null)
        {
            // Example: granted [A×5] and unlocked [B, C] give items [A×5, B×1, C×1], and the
            // crafts then take collection indexes 3 and up.
            _nextLevelCrafts = unlockedCraftList;
            if (grantedItems != null)
            {
                _nextLevelItems.AddRange(grantedItems);
            }
            if (unlockedItemList != null)
            {
                for (int i = 0; i < unlockedItemList.Count; i++)
                {
                    // An unlocked item has no quantity of its own, so it is listed as one.
                    _nextLevelItems.Add(new ItemQuantityMessage(unlockedItemList[i].ItemId, 1));
                }
            }
            _cityHallLevel = cityHallLevel;
            _onDismissAction = OnDismissAction;
        }

        /// <summary>
        /// Hands ShowView to the presentation manager instead of showing right away; OnViewDismiss
        /// removes the same delegate again.
        /// </summary>
        public static void Present(CityHallLevelUpViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.PushUnique<CityHallLevelUpViewController>(controller.ShowView, type);
        }

        private void ShowView()
        {
            // The view is configured and the controller subscribed before Show, so the cells can
            // query this controller and the hide and dismiss callbacks reach it.
            ViewManagerRegistry.MainViewManager.Create<Popup>("CityHallUpgradeCompleteDialog", (popup) =>
            {
                _levelUpView = popup.GetComponent<CityHallLevelUpView>();
                _levelUpView.Configure(this);
                popup.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

                popup.SubscribeToViewEvents(this);
                popup.Show();
            });
        }

        /// <summary>
        /// Worked case: items [A permit, B, C permit] where only A's cell has been set up; A flies
        /// from its cell image and C, which has no cell, flies from the screen center.
        /// </summary>
        public void OnViewHideBegin(GameObject view)
        {
            // Maps each list position that holds a permit to its loaded item.
            Dictionary<int, IAppItem> permitIndex = new Dictionary<int, IAppItem>();
            for (int i = 0; i < _nextLevelItems.Count; i++)
            {
                ItemQuantityMessage itemQuantityMessage = _nextLevelItems[i];
                IAppItem item = ItemFactory.LoadById<IAppItem>(itemQuantityMessage.itemId);

                if (item.IsPermit)
                {
                    permitIndex.Add(i, item);
                }
            }

            for (int i = 0; i < _permitItemViews.Count; i++)
            {
                int itemIndex = _permitItemViews[i].Index;

                // Removing the entry animates each permit once even if two views report the same
                // index, and whatever is left afterwards are permits with no live cell.
                if (permitIndex.ContainsKey(itemIndex))
                {
                    permitIndex.Remove(itemIndex);
                    int permitItemId = _nextLevelItems[itemIndex].itemId;
                    int permitQuantity = _nextLevelItems[itemIndex].quantity;
                    Permit permit = new Permit(permitItemId, permitQuantity);

                    GameActionShowPermitEarnedFlyingObject showPermitEarnedFlyingObject = new GameActionShowPermitEarnedFlyingObject(permit, _permitItemViews[i].ItemImageTransform, _levelUpView.FlyingAnimationDuration, _levelUpView.FlyingAnimationDelay);
                    showPermitEarnedFlyingObject.Execute();
                }
            }

            // Permits without a visible cell start their flight from the middle of the screen.
            foreach (KeyValuePair<int, IAppItem> unlockedPermit in permitIndex)
            {
                ItemQuantityMessage itemAndQuantity = _nextLevelItems[unlockedPermit.Key];
                Permit permit = new Permit(itemAndQuantity.itemId, itemAndQuantity.quantity);

                Canvas mainCanvas = _levelUpView.GetComponentInParent<Canvas>();
                // Viewport point (0.5, 0.5) is the center of the main camera's view, converted to
                // screen pixels.
                Vector2 screenCenter = Camera.main.ViewportToScreenPoint(new Vector3(0.5f, 0.5f, 0.0f));
                Vector3 screenCenterWorld;
                // Projects the screen point onto the canvas rectangle through the canvas's own
                // camera, giving a world position the flying object can start from.
                RectTransformUtility.ScreenPointToWorldPointInRectangle(mainCanvas.transform as RectTransform, screenCenter, mainCanvas.worldCamera, out screenCenterWorld);
                GameActionShowPermitEarnedFlyingObject showPermitEarnedFlyingObject = new GameActionShowPermitEarnedFlyingObject(permit, screenCenterWorld, _levelUpView.FlyingAnimationDuration, _levelUpView.FlyingAnimationDelay);
                showPermitEarnedFlyingObject.Execute();
            }
        }

        /// <summary>
        /// Unregisters from the presentation manager and the popup first, then hands over to the
        /// dismiss action or the tap navigation.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<Popup>().UnsubscribeToViewEvents(this);

            // With a dismiss action present this class does not call OnDismissActionComplete
            // itself, so the tap navigation runs only if that action calls it.
            if (_onDismissAction != null)
            {
                _onDismissAction();
            }
            else
            {
                this.OnDismissActionComplete();
            }
        }

        #region ICollectionViewDataProvider implementation

        /// <summary>
        /// Example: 3 items and 2 crafts give 5 cells, where indexes 0 to 2 are items and 3 and 4
        /// are crafts.
        /// </summary>
        public int GetElementsCount()
        {
            return _nextLevelItems.Count + _nextLevelCrafts.Count;
        }

        /// <summary>
        /// Every cell, item or craft, uses the same cell prefab.
        /// </summary>
        public string GetElementName(int index)
        {
            return "CityHallLevelUpItemCell";
        }

        public string GetStandinName(int index)
        {
            return "-------";
        }

        public Belsavel.UI.Size GetElementSize(int index)
        {
            return _cellSize;
        }

        public Belsavel.UI.Size GetElementMinSize(int index)
        {
            return _cellSize;
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        #endregion

        #region ICollectionElementCallbackSubscriber implementation

        /// <summary>
        /// Item cells are filled from the loaded item; an item that fails IsValid leaves its cell
        /// unconfigured. Craft cells get no prefab name and a quantity of one.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            CityHallLevelUpItemView itemQuantityView = element as CityHallLevelUpItemView;
            // Setup those cells
            if (element.Index < _nextLevelItems.Count)
            {
                var itemQuantity = GetElementData(element.Index);
                if (itemQuantity != null)
                {
                    IAppItem appItem = ItemFactory.LoadById<IAppItem>(itemQuantity.itemId);

                    if (appItem.IsValid())
                    {
                        itemQuantityView.Configure(new CityHallLevelUpItemViewConfig()
                            {
                                controller = this,
                                prefabName = appItem.UIImagePrefabName,
                                itemImagePath = appItem.CellBoardItem.Thumbnail,
                                itemName = appItem.Item.Name,
                                itemQuantity = itemQuantity.quantity,
                            }
                        );

                        // Only permit cells are tracked, since only permits fly when the dialog
                        // hides.
                        if (appItem.IsPermit)
                        {
                            _permitItemViews.Add(itemQuantityView);
                        }   
                    }
                }
            }
            else
            {
                // Since we're loading lists with two different types into one collection view, we need to offset our index when we're looking for the second set
                var craft = _nextLevelCrafts[element.Index - _nextLevelItems.Count];
                // A null craft entry leaves its cell unconfigured.
                if (craft != null)
                {
                    itemQuantityView.Configure(new CityHallLevelUpItemViewConfig()
                        {
                            controller = this,
                            prefabName = null,
                            itemImagePath = craft.thumbnail,
                            itemName = craft.GetName(),
                            itemQuantity = 1,
                        }
                    );
                }
            }
        }

        /// <summary>
        /// Non-permit views are simply not found by Remove; the image is released either way.
        /// </summary>
        public void OnCleanupElement(ICollectionViewElement element)
        {
            CityHallLevelUpItemView itemQuantityView = element as CityHallLevelUpItemView;
            _permitItemViews.Remove(itemQuantityView);
            itemQuantityView.CleanUp();
        }

        #endregion

        #region ICollectionElementDataProvider implementation

        /// <summary>
        /// Craft indexes have no ItemQuantityMessage, so they return null.
        /// </summary>
        public ItemQuantityMessage GetElementData(int index)
        {
            if (index >= _nextLevelItems.Count)
            {
                return null;
            }
            return _nextLevelItems[index];
        }

        #endregion

        #region Accessors

        /// <summary>
        /// -1 means no cell was tapped, and OnDismissActionComplete then does nothing; only
        /// OnCellTapped assigns it.
        /// </summary>
        int tappedElementIndex = -1;
        /// <summary>
        /// The navigation is not done here: the index is stored and the popup hidden, and the
        /// dismiss path acts on it once the dialog has closed.
        /// </summary>
        public void OnCellTapped(int elementIndex)
        {
            tappedElementIndex = elementIndex;
            CloseDialog();
        }

        /// <summary>
        /// Chooses the destination by the tapped element: the board cell, the market, the timed
        /// order building or the bridge for items, and the raw goods slot for crafts that produce
        /// base goods.
        /// </summary>
        public void OnDismissActionComplete()
        {
            if (tappedElementIndex < 0)
            {
                return;
            }

            // Same split as the collection: items first, then crafts at an offset index.
            if (tappedElementIndex < _nextLevelItems.Count)
            {
                var itemQuantity = GetElementData(tappedElementIndex);
                var appItem = ItemFactory.LoadById<IAppItem>(itemQuantity.itemId);

                if (!appItem.IsValid())
                {
                    return;
                }

                // Train stations, base goods and storage all resolve to a board cell. Storage
                // looks up its own category, and the other two use the train station cell. The
                // lookup takes the first match, and with no match there is nothing to highlight.
                if (appItem.IsTrainStation || appItem.IsBaseGoods || appItem.IsStorage)
                {
                    ICellMessage cell = null;

                    if (appItem.IsStorage)
                    {
                        cell = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory(appItem.Category, appItem.SubCategory).GetFirst();
                    }
                    else
                    {
                        cell = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory((int)AppItem.ItemCategory.BaseGoodsProducer, 0).GetFirst();
                    }

                    if (cell == null)
                    {
                        return;
                    }

                    // Turns the cell message into the scene cell with the same id to get a
                    // transform to highlight.
                    var cellTransform = Cell.GetCellWithCellId(cell.BaseCell.cellId);

                    // This branch highlights with the timed duration and then centers the camera.
                    GameActionHighlightTransform highlightTransform = new GameActionHighlightTransform(cellTransform.transform, true, CELL_HIGHLIGHT_DURATION);
                    GameActionCenterCameraOnTransform centerCameraOnTransform = new GameActionCenterCameraOnTransform(cellTransform.transform);

                    highlightTransform.Execute();
                    centerCameraOnTransform.Execute();
                }
                else if (appItem.IsMarketPlace)
                {
                    // The default trading cell stands for the marketplace; the camera is centered
                    // and the cell is highlighted with the action's default settings.
                    var marketCell = TradingCellBehaviour.GetDefaultCellBehaviour();

                    GameActionCenterCameraOnTransform centerCameraOnTransform = new GameActionCenterCameraOnTransform(marketCell.transform);
                    centerCameraOnTransform.Execute();

                    GameActionHighlightTransform highlightTransform = new GameActionHighlightTransform(marketCell.transform);
                    highlightTransform.Execute();
                }
                else if (appItem.IsTimedOrderBuilding)
                {
                    // The camera action gets a zero offset and a callback that taps the building,
                    // so its own view opens as well.
                    var cellBehaviour = AppTimedOrderSetBehaviour.GetDefaultCellBehaviour();

                    GameActionCenterCameraOnTransform centerCameraOnTransform = new GameActionCenterCameraOnTransform(cellBehaviour.transform, Vector3.zero, () =>
                        {
                            cellBehaviour.SimulateTap();
                        });
                    centerCameraOnTransform.Execute();
                }
                else if (appItem.IsPermit)
                {
                    // Permits are located in the market by their item id.
                    GameActionHighlightPermitInMarket action = new GameActionHighlightPermitInMarket(appItem.ItemId);
                    action.Execute();
                }
                else if (appItem.IsBridge)
                {
                    // The repair-order manager registers bridges under their base item id, so an
                    // upgraded bridge id is mapped back to its base item first.
                    var bridgeCell = Singleton<AppRepairOrderSetManager>.Instance.GetRegisteredCellByItemId(ItemUpgradeManager.Instance.BaseItemId(appItem.ItemId));
                    GameActionCenterCameraOnTransform centerCameraOnTransform = new GameActionCenterCameraOnTransform(bridgeCell.transform);
                    centerCameraOnTransform.Execute();

                    GameActionHighlightTransform highlightTransform = new GameActionHighlightTransform(bridgeCell.transform);
                    highlightTransform.Execute();
                }
                else
                {
                    // Any other unlock is highlighted in the market.
                    GameActionHighlightItemInMarket highlightItemInMarket = new GameActionHighlightItemInMarket(appItem.ItemId);
                    highlightItemInMarket.Execute();
                }
            }
            else
            {
                // Since we're loading lists with two different types into one collection view, we need to offset our index when we're looking for the second set
                var craft = _nextLevelCrafts[tappedElementIndex - _nextLevelItems.Count];

                // Only crafts whose product is base goods lead anywhere, to a raw goods slot
                // chosen with the Idle preference; other crafts do nothing.
                if (craft.GetProductItem().IsBaseGoods)
                {
                    GameActionGoToBestRawGoodsSlot goToRawActions = new GameActionGoToBestRawGoodsSlot(GameActionGoToBestRawGoodsSlot.SelectionPreference.Idle);
                    goToRawActions.Execute();
                }
            }
        }

        public int CityHallLevel { get { return _cityHallLevel; } }

        /// <summary>
        /// Hiding the popup is what leads to the subscribed hide-begin and dismiss callbacks.
        /// </summary>
        public void CloseDialog()
        {
            _levelUpView.GetComponent<Popup>().Hide();
        }
        #endregion
    }
}
