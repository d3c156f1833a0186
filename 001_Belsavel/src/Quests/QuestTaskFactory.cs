/*
 * Maps quest task type ids to concrete task classes and builds task instances from quest messages.
 * At build time, SerializeTaskTypeMapForBuild scans the assembly, constructs each non-abstract
 * IQuestTask with two null arguments to read its GetTaskType, and writes the map to a binary
 * resource. At runtime, InitializeQuestTasks loads that resource once, after which MakeQuestTask
 * instantiates tasks via reflection.
 */
using System;
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Quests;
using System.Linq;

namespace Belsavel.Quests
{
	public class QuestTaskFactory
	{
		public QuestTaskFactory()
		{
		}

		private static string serializedQuestTasksFileName = "QuestTaskFactory";
		private static Dictionary<QuestTaskType, Type> _taskTypeToClassMap = new Dictionary<QuestTaskType, Type>();
		private static bool _initialized = false;

		public static void InitializeQuestTasks()
		{
			if (_initialized)
			{
				return;
			}
			BinarySerializer.DeserializeBinaryResource<Dictionary<QuestTaskType, Type>>(serializedQuestTasksFileName, delegate(Dictionary<QuestTaskType, Type> questTaskMap) {
				// On failure _initialized stays false, so a later call tries again, and the map
				// stays as it was, leaving MakeQuestTask returning null for missing types.
				if(questTaskMap == null)
				{
					Debug.Log("Could not deserialize map of quest tasks");
					
				}
				else
				{
					_taskTypeToClassMap = questTaskMap;
					_initialized = true;
				}
			});        	
		}

		public static IQuestTask MakeQuestTask(QuestTaskMessage message, IQuest quest)
		{
			// Wraps the raw id; the lookup works because QuestTaskType equality and hashing use
			// only that int.
			QuestTaskType taskType = new QuestTaskType(message.taskType);

			if (!_taskTypeToClassMap.ContainsKey(taskType))
			{
				return null;
			}

			Type type = _taskTypeToClassMap[taskType];
			
			// The mapped class must have a constructor taking (QuestTaskMessage, IQuest).
			return (IQuestTask)Activator.CreateInstance(type, new object[] {
				message,
				quest
			});
		}


		public static void SerializeTaskTypeMapForBuild()
		{		
			Dictionary<QuestTaskType, Type>  questTaskMap = new Dictionary<QuestTaskType, Type>();
			Assembly assembly = Assembly.GetAssembly(typeof(QuestTaskFactory));
			Type[] types = assembly.GetTypes();
			Type[] implementingTypes = types
				.Where(type => type.ImplementsInterface(typeof(IQuestTask))
				       && !type.IsInterface && !type.IsAbstract
				).ToArray();
			
			foreach(Type type in implementingTypes)
			{
				// Each task class's two-argument constructor must tolerate null message and quest
				// for this scan to succeed.
				IQuestTask task = (IQuestTask)Activator.CreateInstance(type, new object[2]);
				QuestTaskType taskTypeDescription = (QuestTaskType)type.GetMethod("GetTaskType").Invoke(task, null);
				// A later class reporting the same task type overwrites the earlier entry.
				questTaskMap[taskTypeDescription] = type;
			}
			
			BinarySerializer.SerializeToBinaryResource(questTaskMap, serializedQuestTasksFileName);
		}

	}
}
