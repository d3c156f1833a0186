/*
 * Event asking for a wall deco item to be created, carrying the item id and a callback that
 * receives the created block.
 */
using System;
using Belsavel.CellBoard;

namespace Belsavel.Events
{
	public class InstantiateWallDecoItemEvent
	{
		public InstantiateWallDecoItemEvent(int itemId, Action<WallDecoBlock> creationCallback)
		{
			ItemId = itemId;
			CreationCallback = creationCallback;
		}
		
		public int ItemId { get; private set; }
		
		public Action<WallDecoBlock> CreationCallback { get; private set; }
	}
}
