/*
 * Event for a finished bridge stage: the repairable item's id serves as the item id, and the stage
 * id is the single key-value matchable, stored under kMATCHABLE_STAGE.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class CompleteBridgeStageEvent : IKeyValueMatchableHolder
	{
        public const string kMATCHABLE_STAGE = "CompleteBridgeStageEvent.StageId";

		private int repairableItemId;
        private List<KeyValueMatchable> _matchables;

        public CompleteBridgeStageEvent(int repairableItemId, int stageId)
        {
			this.repairableItemId = repairableItemId;
            _matchables = new List<KeyValueMatchable>();
            _matchables.Add(new KeyValueMatchable(kMATCHABLE_STAGE, stageId));
		}

        #region IItemMatchable implementation
		public int ItemId { get { return repairableItemId; } }
		#endregion

        #region IKeyValueMatchableHolder implementation
        /// <summary>
        /// Returns the stored list itself, so changes made by a caller affect this event.
        /// </summary>
        public List<KeyValueMatchable> Matchables { get { return _matchables; } }
        #endregion
    }
}
