/*
 * Presents one order requirement, an item id and quantity, with its thumbnail and name loaded from
 * the item factory on every read. FulfilledCount reports what board storage holds, capped at the
 * required quantity, unless the display override is switched on.
 */
using System;
using UnityEngine;
using Belsavel.Items;
using Belsavel.CellBoard;

namespace Belsavel.Game
{
	public class AppOrderRequiredItem
	{
		private readonly ItemQuantityMessage _message;

		public AppOrderRequiredItem(ItemQuantityMessage message)
		{
			_message = message;
		}
		
		public string Thumbnail
		{
			get
			{
				return ItemFactory.LoadById<ICellBoardItem>(_message.itemId).Thumbnail;
			}
		}
		
		public string Name
		{
			get
			{
				return ItemFactory.LoadById<IItem>(_message.itemId).Name;
			}
		}
		
		public int RequiredCount
		{
			get
			{
				return _message.quantity;
			}
		}
		
		public int FulfilledCount
		{
			get 
			{
				if(UseDisplayFulfilledCount)
				{
					return DisplayFulfilledCount;
				}

				// With 5 required, 7 in storage gives 5 and 2 in storage gives 2.
				return Math.Min(BoardStorageManager.Instance.GetNumberInStorage(_message.itemId), _message.quantity);
			}
		}
		
		public int DisplayFulfilledCount { get; set; }
		
		public bool UseDisplayFulfilledCount { get; set; }
		
		public int ItemId
		{
			get
			{
				return _message.itemId;
			}
		}
	}
}
