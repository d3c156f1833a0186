/*
 * Quest action for the goToAppleAppId command. It needs at least three colon-separated parts and
 * opens "http:" followed by the third part with Application.OpenURL. It returns false when that
 * part is missing.
 */
using System;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.Initialization;
using Belsavel.Events;
using Belsavel.Quests;

namespace Belsavel.QuestActions
{
    [Serializable]
    public class GoToAppleAppIdQuestAction : IQuestAction
    {
        private const int INDEX_OF_APPID_HTTP = 1;    
        private const int INDEX_OF_URL = 2;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length <= INDEX_OF_URL)
            {
                return false;
            }

            // Splitting on the colon separator cut the address at its scheme, so this rebuilds it
            // with a fixed http scheme.
            string url = "http:" + commandComponents[INDEX_OF_URL];
            Application.OpenURL(url);

            return true;
        }

        public string GetCommand()
        {
            return "goToAppleAppId";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.Shared;
        }
    }
}
