/*
 * Records a tile-destruction result for a level as key/value criteria that quest matching reads
 * through the explicit IKeyValueMatchableHolder property.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class DestroyTilesAndWinEvent : IKeyValueMatchableHolder
    {
		List <KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

        #region IKeyValueMatchableHolder implementation  
      
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get {
				return _matchables;
			}
        }

        #endregion

        public DestroyTilesAndWinEvent()
        {
        }

        public DestroyTilesAndWinEvent( string levelId, int tileType, int amount )
        {
			// The order is name, category, exact: level id, then tile type, then amount, so a
			// built instance holds three entries; the parameterless constructor leaves the list
			// empty but never null.
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.name", levelId ) );
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.category", tileType ) );
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.exact", amount ) );
        }

    }
}
