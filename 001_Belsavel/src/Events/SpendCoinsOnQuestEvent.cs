/*
 * Plain data holder for coins spent against one quest task, kept in public mutable fields; the
 * constructor's delta argument becomes coinsSpent.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;


namespace Belsavel.Events
{
    class SpendCoinsOnQuestEvent
    {

        public SpendCoinsOnQuestEvent( int delta, int questId, int taskIndex )
        {
            coinsSpent = delta;
            this.questId = questId;
            this.taskIndex = taskIndex;
        }
        public int coinsSpent;
        public int questId;
        public int taskIndex;
    }
}
