/*
 * Quest actions run on split command components and report their command string and priority. The
 * enum has two priorities.
 */
using System;
namespace Belsavel.QuestActions
{
    [Serializable]
    public enum QuestActionPriority
    {
        GameSpecific,
        Shared
    }

    public interface IQuestAction
    {
        /// <summary>
        /// Receives the command already split into components and returns a bool.
        /// </summary>
        bool Perform(string[] commandComponents);
        string GetCommand();
        QuestActionPriority GetPriority();
    }
}
