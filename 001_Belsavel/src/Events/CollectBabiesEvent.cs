/*
 * Packs a world id and a baby count into key/value criteria that quest matching reads through the
 * IKeyValueMatchableHolder interface.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class CollectBabiesEvent : IKeyValueMatchableHolder
    {
        private List <KeyValueMatchable> _matchables = new List <KeyValueMatchable>();

        #region IKeyValueMatchableHolder implementation

        /// <summary>
        /// The interface is implemented explicitly, so the list can only be reached through a
        /// reference typed as the interface; callers get the event's own list, not a copy.
        /// </summary>
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get {
				return _matchables;
			}
        }

        #endregion

        public CollectBabiesEvent()
        {
        }

        public CollectBabiesEvent( string worldId, int numberOfBabies )
        {
            _matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.name", worldId ) );
            _matchables.Add( new KeyValueMatchable( "QuestCriterionMessage.exact", numberOfBabies ) );
        }

    }
}
