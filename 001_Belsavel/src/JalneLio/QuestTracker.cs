/*
 * Describes the layout of quest tracking records. It names QuestTrackData as the record type and
 * lists the column keys. It also turns a record into a list of strings whose order matches those
 * keys.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Belsavel.JalneLio
{
    public class QuestTracker : JalneLioTracker
    {
        public const string CAT_QUESTS = "com.belsavel.prod.quests";

        public override Type TrackDataClass
        {
            get { return typeof (QuestTrackData); }
        }

        public override List<string> SchemaKeyArray
        {
            get
            {
                // A new list is built on each read, so a caller may change it without affecting
                // later reads.
                var keyArray = new List<string>();

                keyArray.Add("Channel");
                keyArray.Add("ViewName");
                keyArray.Add("Action");
                keyArray.Add("Status");
                keyArray.Add("QuestId");
                keyArray.Add("QuestType");
                keyArray.Add("QuestPosition");
                keyArray.Add("QuestsInLogCount");
                keyArray.Add("GemCost");

                return keyArray;
            }
        }

        public override bool UseExtendedTrackId
        {
            get { return true; }
        }

        /// <summary>
        /// The values must stay in the same order as SchemaKeyArray, so a new field has to be added
        /// to both at the same position. The cast throws InvalidCastException if it is given a
        /// record of any other type.
        /// </summary>
        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            var questData = (QuestTrackData) trackingData;

            var valArray = new List<string>();

            valArray.Add(questData.Channel != null ? questData.Channel : string.Empty);
            valArray.Add(questData.ViewName != null ? questData.ViewName : string.Empty);
            valArray.Add(questData.Action != null ? questData.Action : string.Empty);
            valArray.Add(questData.Status != null ? questData.Status : string.Empty);
            valArray.Add(questData.QuestId.ToString());
            valArray.Add(questData.QuestType != null ? questData.QuestType : string.Empty);
            valArray.Add(questData.QuestPosition.ToString());
            valArray.Add(questData.QuestsInLogCount.ToString());
            valArray.Add(questData.GemCost.ToString());

            return valArray;
        }
    }
}
