/*
 * Maps quest action command strings to handler objects and runs them. SerializeTypeMap creates
 * every concrete IQuestAction in the assembly, groups them by GetCommand into lists sorted by
 * priority, and writes the map to a binary resource. Initialize reads that resource back and marks
 * the manager ready only if it loaded. PerformAction splits an action string on colons, looks up
 * the first part, and calls each handler for that command in ascending priority until one returns
 * true.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Belsavel.Core;
using Belsavel.Core.Initialization;
using Belsavel.Quests;
using System.Linq;
using UnityEngine;

namespace Belsavel.QuestActions
{
    /// <summary>
    /// Orders priorities by the enum's underlying value, lowest first, so SortedList enumeration
    /// tries lower values first.
    /// </summary>
    [Serializable]
    internal class QuestActionPriorityComparer : Comparer<QuestActionPriority>
    {
        public override int Compare(QuestActionPriority lhs, QuestActionPriority rhs)
        {
            if (lhs < rhs)
            {
                return -1;
            }

            if (lhs > rhs)
            {
                return 1;
            }

            return 0;
        }
    }

    public class QuestActionManager : Singleton<QuestActionManager>, IInitializable
    {
        private bool _initialized = false;
        /// <summary>
        /// Maps a command name to its handlers keyed by priority. It is empty until Initialize
        /// loads the resource, so IsValidAction returns false before then.
        /// </summary>
        private Dictionary<string, SortedList<QuestActionPriority, IQuestAction>> _stringToTypeMap = new Dictionary<string, SortedList<QuestActionPriority, IQuestAction>>();
        private static string serializedQuestActionsFileName = "QuestActionManager";

        /// <summary>
        /// Loads once. If the callback receives null, the map is left as it was and _initialized
        /// stays false, so a later call tries again.
        /// </summary>
        public void Initialize()
        {
            if (_initialized)
            {
                return;
            }

            BinarySerializer.DeserializeBinaryResource<Dictionary<string, SortedList<QuestActionPriority, IQuestAction>> > (
                serializedQuestActionsFileName, 
                delegate(Dictionary<string, SortedList<QuestActionPriority, IQuestAction>> questActionMap) 
                {
                    if (questActionMap == null)
                    {
                        UnityEngine.Debug.Log("Could not deserialize map of quest tasks");
                    }
                    else
                    {
                        _stringToTypeMap = questActionMap;
                        _initialized = true;
                    }
                });
        }

        public void InitializeBeforeLogin()
        {
            Initialize();
        }

        public string InitializeErrorMessage
        {
            get { return null; }
        }

        /// <summary>
        /// Initialization never reports a failure; IsInitialized is the only readiness signal.
        /// </summary>
        public bool InitializedFailed
        {
            get { return false; }
        }

        public bool IsInitialized
        {
            get { return _initialized; }
        }

        /// <summary>
        /// Only the command part before the first colon is checked. Example: "spendCash:10:3:0"
        /// checks "spendCash".
        /// </summary>
        public bool IsValidAction(string actionString)
        {
            if (string.IsNullOrEmpty(actionString))
            {
                return false;
            }

            string command = GetCommand(actionString);
            return _stringToTypeMap.ContainsKey(command);
        }

        /// <summary>
        /// Each handler gets all split parts, including the command at index 0, which is why
        /// handlers read their arguments from index 1. If every handler returns false, nothing else
        /// happens.
        /// </summary>
        public void PerformAction(string actionString)
        {
            if (string.IsNullOrEmpty(actionString))
            {
                return;
            }

            if (!IsValidAction(actionString))
            {
                return;
            }
            
            string[] commandComponents = GetCommandComponents(actionString);
            string command = GetCommand(actionString);
            
            SortedList<QuestActionPriority, IQuestAction> questActionList = _stringToTypeMap[command];
            foreach (var questActionMap in questActionList)
            {
                IQuestAction questAction = questActionMap.Value;
                
                if (questAction.Perform(commandComponents))
                {
                    break;
                }
            }
        }

        private string GetCommand(string actionString)
        {
            string[] commandComponents = GetCommandComponents(actionString);
            return commandComponents[0];
        }

        private string[] GetCommandComponents(string actionString)
        {
            // StringSplitOptions.None keeps empty parts, so argument positions stay fixed. A
            // string with no colon yields a single part.
            return actionString.Split(new string[] { QuestActionConstants.kActionStringSeparator }, StringSplitOptions.None);
        }

        /// <summary>
        /// Each concrete IQuestAction needs a public parameterless constructor for
        /// Activator.CreateInstance. Two handlers with the same command and priority make
        /// SortedList.Add throw, so priorities within a command must differ.
        /// </summary>
        public static void SerializeTypeMap()
        {
            Dictionary<string, SortedList<QuestActionPriority, IQuestAction>> newQuestActionMap = new Dictionary<string, SortedList<QuestActionPriority, IQuestAction>>();
            Assembly asm = Assembly.GetAssembly(typeof(QuestActionManager));
            Type[] types = asm.GetTypes();
            IEnumerable<Type> foo = types.Where(type => (type.ImplementsInterface(typeof(IQuestAction)) && !type.IsAbstract));
            
            foreach (var type in foo)
            {
                IQuestAction questAction = (IQuestAction)Activator.CreateInstance(type);

                string command = questAction.GetCommand();

                if (!newQuestActionMap.ContainsKey(command))
                {
                    // Each list gets the priority comparer, so its handlers enumerate in ascending
                    // priority.
                    newQuestActionMap[command] = new SortedList<QuestActionPriority, IQuestAction>(new QuestActionPriorityComparer());
                }

                newQuestActionMap[command].Add(questAction.GetPriority(), questAction);
            }
            BinarySerializer.SerializeToBinaryResource(newQuestActionMap, serializedQuestActionsFileName);
        }
    }
}
