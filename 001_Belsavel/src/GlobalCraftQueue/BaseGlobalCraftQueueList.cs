using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.GlobalCraftQueue
{
	/// <summary>
	/// The "GlobalCraftQueues" model: the queue definitions keyed by queue id, stored untyped and
	/// read as T.
	/// </summary>
	public abstract class BaseGlobalCraftQueueList<T, S> : GameContextModel<GlobalCraftQueueDictionaryMessage, S> where T : IGlobalCraftQueueMessage where S : MonoBehaviour
	{
		/// <summary>
		/// default(T) for an unknown id.
		/// </summary>
		public T LoadById(int craftQueueId)
		{
			object queue;
			if (Data == null || !Data.data.TryGetValue(craftQueueId, out queue))
			{
				return default(T);
			}

			return (T)queue;
		}

		/// <summary>
		/// The queues whose crafts include the craft, in the order the data holds them.
		/// </summary>
		public List<T> GetQueuesWithCraft(int craftId)
		{
			return GlobalCraftQueues.Where(queue => queue.BaseGlobalCraftQueue.CanQueueMakeCraft(craftId)).ToList();
		}

		public IEnumerable<T> GlobalCraftQueues
		{
			get { return Data == null ? Enumerable.Empty<T>() : Data.data.Values.Cast<T>(); }
		}
	}

	public class GlobalCraftQueueList : BaseGlobalCraftQueueList<IGlobalCraftQueueMessage, GlobalCraftQueueList>
	{
	}
}
