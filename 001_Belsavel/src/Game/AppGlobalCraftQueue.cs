/*
 * Wraps one global craft queue message and returns its craft ids with two kinds of id removed: ids
 * that don't resolve in the craft list and tutorial crafts. The filtered list is built once and
 * the same list object is returned on later calls.
 */
using System.Collections.Generic;
using Belsavel.Crafting;
using Belsavel.Game;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class AppGlobalCraftQueue : ICraftIdListDatasource {
        AppGlobalCraftQueueMessage _message;

        List<int> _cachedCraftIdList = null;

        public AppGlobalCraftQueue(AppGlobalCraftQueueMessage message) {
            _message = message;
        }

        public List<int> CraftIdList() {
            // Only a non-empty cache short-circuits. If every id was filtered out, the empty list
            // is rebuilt on each call.
            if (_cachedCraftIdList != null && _cachedCraftIdList.Count > 0) {
                return _cachedCraftIdList;
            }

            int[] crafts = _message.BaseGlobalCraftQueue.crafts; 
            var crafts_filtered = new List<int>();

            foreach (var cid in crafts) {

                var craftmsg = AppCraftList.Instance.LoadById(cid);
                if (craftmsg != null && !craftmsg.isTutorial) {
                    crafts_filtered.Add(cid);
                }
            }
            _cachedCraftIdList = crafts_filtered;

            return _cachedCraftIdList;
        }
    }
}
