/*
 * Wraps one item requirement record: how many of an item are needed and how many have been
 * supplied. Fulfill adds supplied items up to that cap and hands back any excess. Thumbnail and
 * Name look the item up through ItemFactory by id on every access.
 */
using UnityEngine;
using System;

using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    public class ItemRequirement
    {
        private ItemRequirementMessage _data;

        public ItemRequirement(ItemRequirementMessage message)
        {
            _data = message;
        }

        public int GetRequiredCount()
        {
            return _data.requiredCount;
        }

		public int GetFulfilledCount()
		{
			return _data.fulfilledCount;
		}

		public bool IsFulfilled() {
			return GetFulfilledCount() >= GetRequiredCount();
		}
		
		// Add count toward the fulfilled count, return leftovers.
		public int Fulfill(int count) {
			// Caps the addition at what is still missing: with 5 required and 3 fulfilled,
			// Fulfill(4) adds 2, leaving 5 of 5, and returns the other 2.
			int add = Math.Min(count, _data.requiredCount - _data.fulfilledCount);
			_data.fulfilledCount += add;
			return count - add;
		}

        public int ItemId
        {
            get { return _data.itemId; }
        }

        public string Thumbnail
        {
            get {
                ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(ItemId);
                return item.Thumbnail;
            }
        }

        public string Name
        {
            get {
                IItem item = ItemFactory.LoadById<IItem>(ItemId);
                return item.Name;
            }
        }
    }
}
