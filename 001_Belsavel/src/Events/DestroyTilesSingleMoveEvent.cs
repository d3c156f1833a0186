/*
 * Describes tiles of one type destroyed in a single move as key/value criteria. Quest matching
 * reads them through the explicit IKeyValueMatchableHolder property, which returns the event's own
 * list.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class DestroyTilesSingleMoveEvent : IKeyValueMatchableHolder
    {
		List <KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

        #region IKeyValueMatchableHolder implementation  
      
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get {
				return _matchables;
			}
        }

        #endregion

        public DestroyTilesSingleMoveEvent()
        {
        }

        public DestroyTilesSingleMoveEvent( string levelId, int tileType, int amount )
        {
            // Adds the level id under name, the tile type under category and the amount under
            // exact, giving three entries. An instance built without arguments has an empty list.
            _matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.name", levelId ) );
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.category", tileType ) );
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.exact", amount ) );
        }

    }
}
