/*
 * Shows an order item's name, where it is made and its craft time as a short time string, keeping
 * the config it was given.
 */
namespace Belsavel.Game
{
	using UnityEngine;
	using Belsavel.UI;
	using Belsavel.Core;

	public class OrderBoardItemTooltipViewConfig
	{
		public OrderBoardItemTooltipViewController controller;
		public string itemName;
		public string itemSource;
		public int itemCraftTime;
	}
	
	public class OrderBoardItemTooltipView : MonoBehaviour, IConfigurable<OrderBoardItemTooltipViewConfig>
	{
		[SerializeField]
		private FontController _itemNameLabel;
		
		[SerializeField]
		private FontController _itemSourceLabel;
		
		[SerializeField]
		private FontController _craftTimeLabel;

		private OrderBoardItemTooltipViewConfig _config;
		
		public void Configure(OrderBoardItemTooltipViewConfig config)
		{
			_config = config;

			_itemNameLabel.text = _config.itemName;
			_itemSourceLabel.text = _config.itemSource;
			_craftTimeLabel.text = _config.itemCraftTime.FormatShortTimeString();
		}
	}
}
