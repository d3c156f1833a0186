/*
 * Describes a completed puzzle level as key/value criteria, exposed through the explicit
 * IKeyValueMatchableHolder property, which hands out the event's own list.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class CompletePuzzleLevelEvent : IKeyValueMatchableHolder
    {
		List <KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

        #region IKeyValueMatchableHolder implementation  
      
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get {
				return _matchables;
			}
        }

        #endregion

        public CompletePuzzleLevelEvent()
        {
        }

        public CompletePuzzleLevelEvent( string levelId, int stars, int score )
        {
			// The level id is stored under the name key and the star count under the rating key,
			// in that order; the parameterless constructor leaves the list empty.
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.name", levelId ) );
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.rating", stars ) );
        }

    }
}
