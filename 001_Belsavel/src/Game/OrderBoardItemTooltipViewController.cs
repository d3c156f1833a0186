/*
 * Shows a tooltip above a required-item view describing how the item is produced. Present creates
 * the tooltip at once, without a presentation queue. Once the tooltip loads, Refresh looks up the
 * first craft that yields the item and the first global craft queue producing it, then fills the
 * view with the item's name, that queue's name and the craft's maturity as craft time.
 */
using UnityEngine;

namespace Belsavel.Game
{
	using Belsavel.UI;
	using Belsavel.Core;
	using Belsavel.Crafting;
	using Belsavel.Items;
	using Belsavel.GlobalCraftQueue;
	
	public class OrderBoardItemTooltipViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		private OrderBoardItemTooltipView  _tooltipView;
		private RectTransform _parentView;
		private AppOrderRequiredItem _orderItem;
		
		public OrderBoardItemTooltipViewController(RectTransform parentView, AppOrderRequiredItem orderItem, ICraftNavigationSubscriber subscriber = null)
		{
			_parentView = parentView;
			_orderItem = orderItem;
		}
		
		public static void Present(OrderBoardItemTooltipViewController controller)
		{
			controller.ShowView();
		}
		
		private void ShowView()
		{
			ViewManagerRegistry.MainViewManager.Create<Tooltip>(
				"OrderBoardRequiredItemTooltip",
				delegate(Tooltip tooltip)
				{
					_tooltipView = tooltip.GetComponent<OrderBoardItemTooltipView>();
					
					Refresh();
					
					tooltip.SubscribeToViewEvents(this);
					// Anchored on the parent view and opening upward, and shown whether or not
					// Refresh filled the labels.
					tooltip.ShowOnView(_parentView, Direction.Up);
				}
			);
		}
		
		private void Refresh()
		{
			if (_tooltipView != null) 
			{
				AppCraftMessage product = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.GetCraftsWithResult(_orderItem.ItemId).GetFirst();
				
				// No craft or queue producing this item leaves the tooltip without these labels.
				if (product == null)
				{
					return;
				}

				IGlobalCraftQueueMessage globalCraftQueue = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(_orderItem.ItemId).GetFirst();

				if (globalCraftQueue == null)
				{
					return;
				}
				
				_tooltipView.Configure
				(
				 	new OrderBoardItemTooltipViewConfig
					{
						controller = this, 
						itemName = _orderItem.Name, 
						itemSource = globalCraftQueue.BaseGlobalCraftQueue.name, 
						itemCraftTime = product.GetMaturity() 
					}
				);
			}
		}

		public void OnViewDismiss(GameObject view)
		{
			_tooltipView.GetComponent<Tooltip>().UnsubscribeToViewEvents(this);
		}
	}
}
