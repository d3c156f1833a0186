/*
 * Carries a world id and a star total as key/value criteria, reachable only through the explicitly
 * implemented IKeyValueMatchableHolder property.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class HaveStarsOnWorldEvent : IKeyValueMatchableHolder
    {
		List <KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

        #region IKeyValueMatchableHolder implementation  
      
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get {
				return _matchables;
			}
        }

        #endregion

        public HaveStarsOnWorldEvent()
        {
        }

        public HaveStarsOnWorldEvent( string worldId, int stars )
        {
			// The world id goes under the name key and the star total under the exact key, giving
			// two entries in that order.
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.name", worldId ) );
			_matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.exact", stars ) );
        }

    }
}
