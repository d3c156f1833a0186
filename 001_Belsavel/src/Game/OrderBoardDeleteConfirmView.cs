/*
 * Fills the dialog body that asks to confirm deleting an order. Configure shows the given cooldown
 * as a short hours-minutes-seconds label and keeps the controller, which the delete button calls
 * back.
 */
namespace Belsavel.Game
{
	using UnityEngine;
	using Belsavel.Core;
	using Belsavel.UI;

	public class OrderBoardDeleteConfirmViewConfig
	{
		public OrderBoardDeleteConfirmViewController controller;
		public long cooldown;
	}

	public class OrderBoardDeleteConfirmView : MonoBehaviour, IConfigurable<OrderBoardDeleteConfirmViewConfig>
	{
		[SerializeField]
		private FontController _cooldownLabel;
		
		private OrderBoardDeleteConfirmViewController _controller;
		
		public void Configure (OrderBoardDeleteConfirmViewConfig config)
		{
			_controller = config.controller;
			// The long cooldown is narrowed to int for the formatter.
			_cooldownLabel.text = TimeUtils.FormatInShortHMS((int)config.cooldown);
		}	
		
		public void OnDeleteOrderButtonPressed()
		{
			_controller.DeleteConfirmed();
		}
	}
}
