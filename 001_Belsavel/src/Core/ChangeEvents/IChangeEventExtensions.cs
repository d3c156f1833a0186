/*
 * Lets any change event queue itself through the ChangeEventController singleton's AddChangeEvent.
 */
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Core.ChangeEvents
{
	public static class IChangeEventExtensions
	{
		
		public static void QueueEvent(this IChangeEvent changeEvent)
		{
			Singleton<ChangeEventController>.Instance.AddChangeEvent(changeEvent);
		}

	}

}
