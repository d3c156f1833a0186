/*
 * Quest action for goToUrl. It rejoins the second and third colon-separated parts with a colon and
 * opens the result with Application.OpenURL. It returns false when there are fewer than three
 * parts.
 */
using System;
using UnityEngine;

namespace Belsavel.QuestActions
{
    [Serializable]
    public class GoToURLQuestAction : IQuestAction
    {
        private const int INDEX_OF_HTTP = 1;        
        private const int INDEX_OF_URL = 2;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length <= INDEX_OF_URL)
            {
                return false;
            }

            string url = commandComponents[INDEX_OF_HTTP] + ":" + commandComponents[INDEX_OF_URL];
            Application.OpenURL(url);

            return true;
        }

        public string GetCommand()
        {
            return "goToUrl";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.Shared;
        }
    }
}
