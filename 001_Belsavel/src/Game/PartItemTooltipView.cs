/*
 * Shows a tooltip that gives a constructable part's name and a line saying where the item comes
 * from. PartItemTooltipViewController asks the main view manager to create a "PartInfoTooltip"
 * view. Once that view is ready, Refresh works out the source text from the item's kind and passes
 * both strings to PartItemTooltipView through Configure. The controller keeps the pending load
 * request, so Dismiss can cancel it as well as hide a tooltip that is already shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;

namespace Belsavel.Game
{
    public class PartItemTooltipViewConfig
    {
        public string itemName;
        public string itemSource;
    }
    
    /// <summary>
    /// Component on the tooltip prefab that copies the two config strings into its name and source
    /// labels.
    /// </summary>
    public class PartItemTooltipView : MonoBehaviour, IConfigurable<PartItemTooltipViewConfig>
    {
        [SerializeField] FontController _itemNameLabel;
        [SerializeField] FontController _itemSourceLabel;
        
        public void Configure(PartItemTooltipViewConfig config)
        {
            _itemNameLabel.text = config.itemName;
            _itemSourceLabel.text = config.itemSource;
        }
    }

    public class PartItemTooltipViewController
    {
		private PartItemTooltipView _tooltipView = null;
        private RectTransform _parentView = null;
        private RectTransform _sourceButtonView = null;
        private ConstructablePart _partItem = null;
        private Direction _direction = Direction.Down;

        /// <summary>
        /// This is initialized so that Dismiss has a request to cancel even before ShowView
        /// replaces it.
        /// </summary>
        private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

        public PartItemTooltipViewController(
            RectTransform parentView,
            RectTransform sourceButton, 
            ConstructablePart partItem,
            Direction direction = Direction.Down
        ) {
            
            _parentView = parentView;
            _sourceButtonView = sourceButton;
            _partItem = partItem;
            _direction = direction;
        }
        
        public static void Present(PartItemTooltipViewController controller)
        {
            controller.ShowView();
        }
        
        private void ShowView()
        {
            // The callback runs once the view has loaded. _tooltipView is set only there, so
            // IsShowing stays false until then.
            _viewLoadRequest = ViewManagerRegistry.MainViewManager.Create<Tooltip>(
                "PartInfoTooltip",
                tooltip => {
                    _tooltipView = tooltip.GetComponent<PartItemTooltipView>();
                    Refresh();
                    tooltip.AddIgnoreTouchArea(_sourceButtonView);
                    tooltip.ShowOnView(_parentView, _direction);
                }
            );
        }

        private void Refresh()
        {
            if (_tooltipView != null)
            {
                // The item is loaded by the part's PartId. If the item is invalid, Configure is
                // never called and the labels keep whatever they had.
                IAppItem item = ItemFactory.LoadById<IAppItem>(_partItem.PartId);
                if (!item.IsValid())
                {
                    return;
                }

                string itemName = item.Item.Name;
                // FlavorText is the starting source line. Each branch below may replace it, and
                // leaves it in place when its lookups come up empty.
                string itemSource = item.FlavorText;

                // A part keeps its flavor text when it has any. Otherwise the source line is built
                // from the EARN_BY format, filled with the localized string for the item's source
                // key.
                if (item.IsPart)
                {
                    if (string.IsNullOrEmpty(itemSource))
                    {
                        itemSource = string.Format(
                            AppStrings.Instance.StringForKey("ITEM:SOURCE:EARN_BY"), 
                            AppStrings.Instance.StringForKey(item.SourceInfo.sourceStringKey)
                        );
                    }
                }
                else if (item.IsCraft)
                {
                    // For crafted items the lookup goes down a chain: first the queue producing
                    // this item, then the first entity using that queue, then the first board item
                    // of that entity, then that board item's base item id. The result reads "craft
                    // at" followed by that item's name. An empty list at any step leaves
                    // FlavorText in place.
                    List<IGlobalCraftQueueMessage> queueMessages = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(_partItem.PartId);
                    if (queueMessages.Count > 0)
                    {
                        List<AppEntityMessage> entities = AppEntityList.Instance.GetEntitiesWithQueue(queueMessages[0].BaseGlobalCraftQueue.id);
                        if (entities.Count > 0)
                        {
                            int entityId = entities[0].BaseEntity.entityId;
                            List<ICellBoardItem> cellBoardItems = CellBoardItemManager.Instance.GetCellBoardItemsWithEntity(entityId);
                            if (cellBoardItems.Count > 0)
                            {
                                int workWarehouseBaseItemId = ItemUpgradeManager.Instance.BaseItemId(cellBoardItems.GetFirst().ItemId);
                                IAppItem workWarehouseItem = ItemFactory.LoadById<IAppItem>(workWarehouseBaseItemId);
                                itemSource = string.Format(AppSharedStrings.CraftSourceCraftAt, workWarehouseItem.Item.Name);
                            }
                        }
                    }
                }
                else if (item.IsBaseGoods)
                {
                    // Base goods name the first queue that produces the item. With no queue, the
                    // flavor text stays.
                    List<IGlobalCraftQueueMessage> queueMessages = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(_partItem.PartId);
                    if (queueMessages.Count > 0)
                    {
                        itemSource = string.Format(AppSharedStrings.BaseGoodsSourceOrderAt, queueMessages.GetFirst().BaseGlobalCraftQueue.name);
                    }
                }

                _tooltipView.Configure(new PartItemTooltipViewConfig {
                    itemName = itemName,
                    itemSource = itemSource
                });
            }
        }

		/// <summary>
		/// True from the moment the load callback runs until Dismiss clears the reference.
		/// </summary>
		public bool IsShowing
		{
			get
			{
				return _tooltipView != null;
			}
		}

        public void Dismiss()
        {
            // Cancel is called whether or not the load has finished. A tooltip that has already
            // loaded is then hidden and its reference cleared, so IsShowing turns false.
            _viewLoadRequest.Cancel();

            if (_tooltipView != null)
            {
                _tooltipView.GetComponent<Tooltip>().Hide();
                _tooltipView = null;
            }
        }
    }
}
