/*
 * Stores each user's global craft queue state keyed by craft queue id and carries out the raw
 * changes the manager asks for: appending crafts, removing slots, marking slot states and adding
 * unlocked slots. Apart from ContainsKey and LoadByCraftQueueId, members index straight into the
 * data and assume the queue exists. None of them check costs or timing; the manager does that
 * beforehand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.Currency;
using ProtoBuf;

namespace Belsavel.GlobalCraftQueue
{
	[Serializable, ProtoContract]
	public class UserGlobalCraftQueueList : GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>
	{
		public UserGlobalCraftQueueList(){}

		public UserGlobalCraftQueueMessage this[int craftQueueId]
		{
		    get
			{
				return Data.data[craftQueueId];
			}
		}

		public bool ContainsKey(int craftQueueId)
		{
			return Data.data.ContainsKey(craftQueueId);
		}

		/// <summary>
		/// A lookup that returns null, for callers that cannot be sure the queue exists.
		/// </summary>
		public UserGlobalCraftQueueMessage LoadByCraftQueueId(int craftQueueId)
		{
		    if (!Data.data.ContainsKey(craftQueueId))
		    {
		        return null;
		    }

		    return this[craftQueueId];
		}

		public bool IsQueueEmpty(int craftQueueId)
		{
			return this[craftQueueId].queueCrafts.IsEmpty();
		}

		public ICollection UserGlobalCraftQueues
		{
			get
			{
				return Data.data.Values;
			}
		}

		public void UpdateOrAddUserGlobalCraftQueue(UserGlobalCraftQueueMessage userGlobalCraftQueueMessage)
		{
			Data.data[userGlobalCraftQueueMessage.craftQueueId] = userGlobalCraftQueueMessage;
		}

		public void EnqueueCraft(int craftQueueId, int craftId)
		{
			UserGlobalCraftStateMessage queueCraftState = new UserGlobalCraftStateMessage(craftId);
			this[craftQueueId].queueCrafts.Add(queueCraftState);
		}

		public void RemoveCraftAtSlot(int craftQueueId, int slotIndex)
		{
			if(this[craftQueueId].queueCrafts.Count > slotIndex)
				this[craftQueueId].queueCrafts.RemoveAt(slotIndex);
		}

		/// <summary>
		/// slotIndex is exclusive: slots 0 to slotIndex-1 become Completed unless already finished,
		/// and the slot at slotIndex is left as it is; for example, slotIndex 2 changes slots 0 and
		/// 1.
		/// </summary>
		public void CompleteCraftsUpToSlot(int craftQueueId, int slotIndex)
		{
			for(int i=0; i<slotIndex; ++i)
			{
				if(!this[craftQueueId].queueCrafts[i].IsInFinishedState())
				{
					this[craftQueueId].queueCrafts[i].state = UserGlobalCraftState.Completed;
				}
			}
		}

		/// <summary>
		/// Earlier slots are completed first so they add no duration, and newStartTime becomes the
		/// time from which this slot's successors are counted.
		/// </summary>
		public void FertilizeSlot(int craftQueueId, int slotIndex, long newStartTime)
		{
			CompleteCraftsUpToSlot(craftQueueId, slotIndex);

			this[craftQueueId].queueCrafts[slotIndex].state = UserGlobalCraftState.Fertilized;
			this[craftQueueId].startTime = newStartTime;
		}

		public void UnlockNextSlot(int craftQueueId)
		{
			this[craftQueueId].unlockedSlots++;
		}
	}
}
