/*
 * Carries the nine fields of one quest tracking record; QuestTracker reads them in a fixed order,
 * turning null strings into empty strings and numbers into text.
 */
#region

using System;
using Belsavel.JalneLio;

#endregion

namespace Belsavel.JalneLio
{
    public class QuestTrackData : JalneLioTrackData
    {
        public string Channel { get; set; }
        public string ViewName { get; set; }
        public string Action { get; set; }
        public string Status { get; set; }
        public int QuestId { get; set; }
        public string QuestType { get; set; }
        public int QuestPosition { get; set; }
        public int QuestsInLogCount { get; set; }
        public int GemCost { get; set; }
    }
}
