/*
 * Unpacks a ChangeEventMessageList into its change events. A list with no events gives an empty
 * array, and entries whose contained message is null are skipped.
 */
using System.Collections.Generic;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
	public static class ChangeEventMessageListExtensions
	{
		public static IChangeEvent[] GetChangeEventList(this ChangeEventMessageList list)
		{
			var changeEvents = new List<IChangeEvent>();
			if (list.changeEvents != null)
			{
				for (int i = 0; i < list.changeEvents.Length; i++)
				{
					var containedMessage = (IChangeEvent)list.changeEvents[i].GetContainedMessage();
					if (containedMessage != null)
					{
						changeEvents.Add(containedMessage);
					}
				}
			}
			return changeEvents.ToArray();
		}
	}
}
