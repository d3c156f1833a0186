/*
 * Keeps per-item and per-quest seen flags in PlayerPrefs under a key made of the flag type's
 * prefix followed by the identifier. Each change is announced through a static event.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public class SeenFlagType
	{
		private readonly string _name;
		private SeenFlagType(string name) { _name = name; }
		
		public static readonly SeenFlagType Item = new SeenFlagType("seenItem_");
		public static readonly SeenFlagType Quest = new SeenFlagType("seenQuest_");
		public static readonly SeenFlagType QuestComplete = new SeenFlagType("seenQuestComplete_");

		public override string ToString()
		{
			return _name;
		}
	}

	public static class SeenFlagManager
	{
		public static S8Event<string /* itemId or questId */,
		SeenFlagType,
			bool /* has seen */> OnSeenFlagChanged = new S8Event<string, SeenFlagType, bool>();

		public static string GetKey(string identifier, SeenFlagType type)
		{
			// For example, Quest with "q7" gives "seenQuest_q7".
			return type.ToString() + identifier;
		}
	
		public static bool HasSeen(string identifier, SeenFlagType type)
		{
			// A missing key reads as 0, so nothing counts as seen until it is marked.
			return PlayerPrefs.GetInt(GetKey(identifier, type)) != 0;
		}
		
		public static void MarkSeen(string identifier, SeenFlagType type, bool hasSeen = true)
		{
			// Writes and raises the event only when the value changes. Clearing a flag deletes the
			// key rather than storing 0.
			if (HasSeen(identifier, type) != hasSeen)
			{
				var key = GetKey(identifier, type);
				if (hasSeen)
				{
					PlayerPrefs.SetInt(key, 1);
				}
				else
				{
					PlayerPrefs.DeleteKey(key);
				}
				OnSeenFlagChanged.Invoke(identifier, type, hasSeen);
			}
		}
	}
}
