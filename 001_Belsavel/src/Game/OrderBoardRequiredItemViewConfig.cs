/*
 * Carries the state flags, recipe image URL and controller that configure one required-item row on
 * the order board.
 */
namespace Belsavel.Game
{
	using UnityEngine;
	using Belsavel.Core;
	using Belsavel.UI;
	
	public class OrderBoardRequiredItemViewConfig
	{
		public string recipeImageURL;
		public bool isQueued;
		public bool isReadyToCollect;
		public bool isCrafting;
		public bool isCompleted;
		public bool canDeliver;
		public bool hideButtons;
		public bool isHidden;
		public OrderBoardRequiredItemViewController controller;
	}
}
