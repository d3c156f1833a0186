/*
 * Keeps AppEntityMessage records in a base list keyed by int and picks out those bound to one
 * craft queue.
 */
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class AppEntityList : global::Belsavel.Items.BaseEntityList<AppEntityMessage, AppEntityList>
    {
        public AppEntityList()
        {
        }

        /// <summary>
        /// Scans every stored value in turn and returns a new list in enumeration order. The list
        /// is empty, never null, when no entity carries the given queue id.
        /// </summary>
        public List<AppEntityMessage> GetEntitiesWithQueue(int globalCraftQueueId)
        {
            List<AppEntityMessage> result = new List<AppEntityMessage>();
            IEnumerator<KeyValuePair<int, object>> enumerator = Data.data.GetEnumerator();
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, object> current = enumerator.Current;
                AppEntityMessage appEntityMessage = (AppEntityMessage)current.Value;
                if (appEntityMessage.globalCraftQueueId == globalCraftQueueId)
                {
                    result.Add(appEntityMessage);
                }
            }
            return result;
        }
    }
}
