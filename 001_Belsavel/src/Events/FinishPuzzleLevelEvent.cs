/*
 * Marks a finished puzzle level with a single key/value criterion, exposed through the explicit
 * IKeyValueMatchableHolder property.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class FinishPuzzleLevelEvent : IKeyValueMatchableHolder
    {
		List <KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

        #region IKeyValueMatchableHolder implementation  
      
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get {
				return _matchables;
			}
        }

        #endregion

        public FinishPuzzleLevelEvent()
        {
        }

        public FinishPuzzleLevelEvent( string levelId )
        {
			// Only the level id is recorded, under the name key; the parameterless constructor
			// leaves the list empty but never null.
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.name", levelId ) );
        }
    }
}
