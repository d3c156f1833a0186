/*
 * Describes destroying an amount of one tile type in a level as key/value criteria, reachable only
 * through the explicitly implemented IKeyValueMatchableHolder property.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class DestroyTilesEvent : IKeyValueMatchableHolder
    {
		List <KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

        #region IKeyValueMatchableHolder implementation  
      
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get {
				return _matchables;
			}
        }

        #endregion

        public DestroyTilesEvent()
        {
        }

        public DestroyTilesEvent( string levelId, int tileType, int amount )
        {
			// Three entries in a fixed order: the level id under name, the tile type under
			// category and the amount under exact. The parameterless constructor adds none.
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.name", levelId ) );
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.category", tileType ) );
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.exact", amount ) );
        }

    }
}
