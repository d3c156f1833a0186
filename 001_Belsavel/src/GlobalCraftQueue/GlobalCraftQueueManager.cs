/*
 * Drives the player's global craft queues, whose slots run back to back from a stored start time:
 * crafts are enqueued, sped up with currency, stored when done, and more slots can be unlocked.
 * Static definitions come from GlobalCraftQueueList and CraftList, and per-user state comes from
 * UserGlobalCraftQueueList. GetTimeRemainingForSlots turns that state into per-slot remaining
 * times, and the Can* checks and cost methods build on those times. Each action method first runs
 * its Can* check, then records a change event, applies its cost if any, changes the user queue and
 * raises its static event. Several members are virtual so subclasses can change them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Crafting;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Events;
using UnityEngine;

namespace Belsavel.GlobalCraftQueue
{
	public class GlobalCraftQueueManager : IDisposable, IGlobalCraftQueueManager
	{
		#region Event Declarations
		/// <summary>
		/// Raised with (craftQueueId, craftId) after a craft has been recorded, charged and
		/// appended; being static, its listeners are shared by every manager instance.
		/// </summary>
		public static S8Event<int, int> OnGlobalCraftEnqueued = new S8Event<int, int>();
		public static S8Event<int, int> OnGlobalCraftStored = new S8Event<int, int>();
		public static S8Event<int, int> OnGlobalCraftFertilized = new S8Event<int, int>();
		/// <summary>
		/// Raised with the queue id and kFirstSlot after an unlock; the second argument is always
		/// kFirstSlot (0).
		/// </summary>
		public static S8Event<int, int> OnGlobalCraftSlotUnlocked = new S8Event<int, int>();
		#endregion



		public virtual void Initialize()
		{
		}

		public virtual void Dispose()
		{
		}
		/// <summary>
		/// Default slot for StoreGlobalCraft, so storing without an index takes the front of the
		/// queue.
		/// </summary>
		protected const int kFirstSlot = 0;
		#region Query Queues

		/// <summary>
		/// Collects every queue definition that lists a craft producing the item; the HashSet drops
		/// a queue reached through several such crafts, so the result has no duplicates and no
		/// defined order.
		/// </summary>
		public List<IGlobalCraftQueueMessage> GlobalCraftQueueIdForProductItemId(int productItemId)
		{
			List<ICraftMessage> productCrafts = CraftList.Instance.GetCraftsWithResult(productItemId);
			HashSet<IGlobalCraftQueueMessage> queues = new HashSet<IGlobalCraftQueueMessage>();

			for (int i = 0; i < productCrafts.Count; ++i)
			{
				ICraftMessage craft = productCrafts[i];
				List<IGlobalCraftQueueMessage> queuesWithProduct = GlobalCraftQueueList.Instance.GetQueuesWithCraft(craft.BaseCraft.craftId);
				queues.UnionWith(queuesWithProduct);
			}

			IGlobalCraftQueueMessage[] queueArray = new IGlobalCraftQueueMessage[queues.Count];
			queues.CopyTo(queueArray);
			return new List<IGlobalCraftQueueMessage>(queueArray);
		}

		// Override this in games that have multiple queues per cell.
		public virtual ulong GetCellIdForGlobalCraftQueueId(int globalCraftQueueId)
		{
			// The base mapping puts every queue on cell 0.
			return 0;
		}

		/// <summary>
		/// Linear scan of the user's slots; returns false when the user has no state for this
		/// queue.
		/// </summary>
		public virtual bool IsCraftQueued(int craftQueueId, int craftId)
		{
			var userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);

			if (userGlobalCraftQueueMessage == null)
				return false;

			for (int i = 0; i < userGlobalCraftQueueMessage.queueCrafts.Count; ++i)
			{
				var craftState = userGlobalCraftQueueMessage.queueCrafts[i];
				if(craftState.craftId == craftId)
					return true;
			}

		    return false;
		}

		/// <summary>
		/// Keeps only the ids whose definition lists the craft and whose user state currently holds
		/// it in some slot.
		/// </summary>
		public virtual List<int> UserCraftQueueIdsWithCraft(int craftId)
		{
			List<int> craftQueueIds = new List<int>();
			List<IGlobalCraftQueueMessage> queuesWithCraft = GlobalCraftQueueList.Instance.GetQueuesWithCraft(craftId);

			for(int i=0; i<queuesWithCraft.Count; ++i)
			{
				IGlobalCraftQueueMessage queue = queuesWithCraft[i];
				if(IsCraftQueued(queue.BaseGlobalCraftQueue.id, craftId))
					craftQueueIds.Add(queue.BaseGlobalCraftQueue.id);
			}

			return craftQueueIds;
		}

		/// <summary>
		/// Counts slots, not queues: a craft filling two slots of one queue adds 2.
		/// </summary>
		public virtual int CraftsQueued(int craftId)
		{
			int numQueued = 0;
			List<int> userCraftQueueIds = UserCraftQueueIdsWithCraft(craftId);
			for(int i=0; i<userCraftQueueIds.Count; ++i)
			{
				var userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(userCraftQueueIds[i]);

				if(userGlobalCraftQueueMessage == null)
					continue;

				for (int j = 0; j < userGlobalCraftQueueMessage.queueCrafts.Count; ++j)
				{
					var craftState = userGlobalCraftQueueMessage.queueCrafts[j];
					if(craftState.craftId == craftId)
						++numQueued;
				}
			}
			return numQueued;
		}

		/// <summary>
		/// Sums CraftsQueued over every recipe whose result is the item.
		/// </summary>
		public virtual int CraftsQueuedWithProductItemId(int itemId)
		{
			List<ICraftMessage> crafts = CraftList.Instance.GetCraftsWithResult(itemId);
			int numCraftsQueued = 0;
			for(int i=0; i<crafts.Count; ++i)
			{
				ICraftMessage craft = crafts[i];
				numCraftsQueued += CraftsQueued(craft.BaseCraft.craftId);
			}

			return numCraftsQueued;
		}

		/// <summary>
		/// Returns int.MaxValue when the index is past the end or the slot holds a null state;
		/// otherwise it reads the slot's entry from GetTimeRemainingForSlots, which walks the whole
		/// queue. The user queue for craftQueueId must exist.
		/// </summary>
		public long TimeRemainingUntilSlotFinishes(int craftQueueId, int slotIndex, long now)
		{
			UserGlobalCraftQueueMessage queue = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
		    if (slotIndex >= queue.queueCrafts.Count)
		    {
		        return int.MaxValue;
		    }

		    UserGlobalCraftStateMessage craftState = queue.queueCrafts[slotIndex];
			if(craftState == null)
				return int.MaxValue;

			Dictionary<int, long> slotTimes = GetTimeRemainingForSlots(craftQueueId, now);

			long timeRemaining = int.MaxValue;
			slotTimes.TryGetValue(slotIndex, out timeRemaining);

		    return timeRemaining;
		}

		/// <summary>
		/// Uses only the first queue returned and the first slot in it whose craft produces the
		/// item; -1 means no queue, no user state or no such slot, unlike the int.MaxValue of
		/// TimeRemainingUntilSlotFinishes.
		/// </summary>
		public long TimeRemainingUntilItemCrafted(int itemId)
		{
			List<IGlobalCraftQueueMessage> globalCraftQueues = GlobalCraftQueueIdForProductItemId(itemId);

			int queueId = 0;
			long timeRemaining = -1;
			if(globalCraftQueues.Count > 0)
			{
				queueId = globalCraftQueues.GetFirst().BaseGlobalCraftQueue.id;

				UserGlobalCraftQueueMessage queue = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(queueId);

				if(queue != null)
				{
					var crafts = queue.queueCrafts;
					for(int i=0; i<crafts.Count; ++i)
					{
						var craft = crafts[i];
						ICraftMessage queuedCraftMessage = CraftList.Instance.LoadById(craft.craftId);

						if(queuedCraftMessage != null &&
						   queuedCraftMessage.BaseCraft.product.itemId == itemId)
						{
							timeRemaining = TimeRemainingUntilSlotFinishes(queueId, i, TimeUtils.Now);
							break;
						}
					}
				}
			}
			return timeRemaining;
		}

		/// <summary>
		/// Scratch table: each GetTimeRemainingForSlots call clears and refills it and returns this
		/// same instance, so a held result is overwritten by the next call, including calls made
		/// inside TimeRemainingUntilSlotFinishes.
		/// </summary>
		Dictionary<int, long> _cachedTimeRemainingPerSlot = new Dictionary<int, long>();

		/// <summary>
		/// Each slot's finish offset is the running sum of the maturities of unfinished slots up to
		/// it; its remaining time is that offset minus the time since startTime, floored at 0.
		/// Completed or fertilized slots, and slots with an unknown craft, add no duration.
		/// Example: startTime 100, now 160, maturities 50 and 30 give slot 0 max(50-60,0)=0 and
		/// slot 1 80-60=20. Requires an existing user queue.
		/// </summary>
		public Dictionary<int, long> GetTimeRemainingForSlots(int craftQueueId, long now)
		{
			_cachedTimeRemainingPerSlot.Clear();
		    var queue = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
            long timeElapsedSinceStart = now - queue.startTime;
			long finishTime = 0;
            for(int i = 0; i < queue.queueCrafts.Count; ++i)
		    {
                var queueCraft = queue.queueCrafts[i];
                // Don't need more complex logic for this because global crafts can't be cancelled
                if(!queueCraft.IsInFinishedState())
		        {
		            ICraftMessage queuedCraft = CraftList.Instance.LoadById(queueCraft.craftId);

					if(queuedCraft != null)
						finishTime += queuedCraft.BaseCraft.GetMaturity();
		        }
				// A finished slot still gets an entry equal to the running total so far, so every
				// index below the queue length has a value.
				_cachedTimeRemainingPerSlot[i] = Math.Max (finishTime - timeElapsedSinceStart, 0);
		    }
			return _cachedTimeRemainingPerSlot;
		}

		/// <summary>
		/// The checks go from the definition to the user state: the queue must exist and accept the
		/// craft, the craft must exist, and the level, cost and parts checks must all pass before
		/// slot space is considered.
		/// </summary>
		public virtual bool CanEnqueueGlobalCraft(int craftQueueId, int craftId, long now)
		{
			IGlobalCraftQueueMessage globalCraftQueueMessage = GlobalCraftQueueList.Instance.LoadById(craftQueueId);
			if(globalCraftQueueMessage == null)
				return false;

		    if (!globalCraftQueueMessage.BaseGlobalCraftQueue.CanQueueMakeCraft(craftId))
		    {
		        return false;
		    }

			ICraftMessage craftMessage = CraftList.Instance[craftId];
			if(craftMessage == null)
				return false;

			if(!CraftUtils.IsLevelHighEnoughForCraft(craftId))
				return false;

			if(!CraftUtils.CanAffordCraft(craftId))
				return false;

			if(!CraftUtils.HasAllPartsForCraft(craftId))
				return false;

			var userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			if(userGlobalCraftQueueMessage == null)
				return false;

			// Slots whose remaining time is 0 are finished but not yet stored, so they do not
			// count as occupied.
			int numCraftsFinished = 0;
            var finishTimesForSlots = GetTimeRemainingForSlots(craftQueueId, now);

            for(int i=0; i<userGlobalCraftQueueMessage.queueCrafts.Count; ++i)
			{
				long slotTime = int.MaxValue;
				finishTimesForSlots.TryGetValue(i, out slotTime);
				if(slotTime <= 0)
					++numCraftsFinished;
			}

			// Example: 2 unlocked slots holding 3 crafts, 1 of them finished, gives 3-1=2
			// occupied; 2 is not below 2, so the enqueue is refused.
			if(userGlobalCraftQueueMessage.queueCrafts.Count - numCraftsFinished >= userGlobalCraftQueueMessage.unlockedSlots)
				return false;

			return true;
		}

		/// <summary>
		/// The new craft's slot index is the queue length before the append, which the change event
		/// records; one now serves both the check and the event time.
		/// </summary>
		public bool EnqueueGlobalCraft(int craftQueueId, int craftId)
		{
			var now = TimeUtils.Now;

			if(!CanEnqueueGlobalCraft(craftQueueId, craftId, now))
				return false;

			var userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			int beginningQueueLength = userGlobalCraftQueueMessage.queueCrafts.Count;

			var changeEvent = new EnqueueGlobalCraftChangeEventMessage(craftQueueId, craftId, beginningQueueLength);
			changeEvent.ChangeEventMessage.time = now;
			Singleton<ChangeEventController>.Instance.AddChangeEvent(changeEvent);

			// update start time, which is really the finish time of the slot before the first one
			long newStartTime = now;
			// With an empty queue the craft starts at now; otherwise the old start is kept so the
			// new slot finishes after the last one, unless that slot is already done.
			if(userGlobalCraftQueueMessage.queueCrafts.Count > 0)
			{
				newStartTime = userGlobalCraftQueueMessage.startTime;

				int lastIndex = beginningQueueLength - 1;
				// Must be read before startTime changes, because it is derived from the old start
				// time.
				long timeRemaining = TimeRemainingUntilSlotFinishes(craftQueueId, lastIndex, now);

				// the slot before has already finished, therefore start it right now
				if(timeRemaining <= 0)
				{
					newStartTime = now;
					// Marks every existing slot Completed so GetTimeRemainingForSlots adds none of
					// their durations after the new start; otherwise their maturities would count
					// again from now and push the new craft's finish back.
					UserGlobalCraftQueueList.Instance.CompleteCraftsUpToSlot(craftQueueId, beginningQueueLength);
				}
			}


			userGlobalCraftQueueMessage.startTime = newStartTime;

			// consume parts, energy, etc.
			CraftUtils.ConsumePartsForCraft(craftId);
			CraftUtils.ChargeForCraft(craftId);

			// Appending last keeps beginningQueueLength equal to the new slot's index.
			UserGlobalCraftQueueList.Instance.EnqueueCraft(craftQueueId, craftId);
			OnGlobalCraftEnqueued.Invoke(craftQueueId, craftId);
			return true;
		}

		#endregion

		#region Fertilizing
		/// <summary>
		/// Returns int.MaxValue when the queue, slot or craft is missing; otherwise the craft's own
		/// pricing is applied to the slot's remaining time.
		/// </summary>
		public int GetFertilizeCost(int craftQueueId, int slotIndex, long now)
		{
			UserGlobalCraftQueueMessage userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			if(userGlobalCraftQueueMessage == null)
				return int.MaxValue;

			UserGlobalCraftStateMessage craftState = userGlobalCraftQueueMessage.CraftStateAtIndex(slotIndex);
			if(craftState == null)
				return int.MaxValue;

			ICraftMessage craftMessage = CraftList.Instance[craftState.craftId];
			if(craftMessage == null)
				return int.MaxValue;

			long timeRemaining = TimeRemainingUntilSlotFinishes(craftQueueId, slotIndex, now);
			return craftMessage.BaseCraft.GetFertilizeCost(timeRemaining);
		}

		/// <summary>
		/// Fertilizing applies only to a slot that is running now: its remaining time must be above
		/// 0 and no larger than its own maturity.
		/// </summary>
		public bool CanFertilizeGlobalCraft(int craftQueueId, int slotIndex, long now)
		{
			IGlobalCraftQueueMessage globalCraftQueueMessage = GlobalCraftQueueList.Instance.LoadById(craftQueueId);
			if(globalCraftQueueMessage == null)
				return false;

			UserGlobalCraftQueueMessage userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			if(userGlobalCraftQueueMessage == null)
				return false;

			if(slotIndex >= userGlobalCraftQueueMessage.queueCrafts.Count || slotIndex < 0)
				return false;

			UserGlobalCraftStateMessage craftState = userGlobalCraftQueueMessage.CraftStateAtIndex(slotIndex);
			if(craftState == null)
				return false;

			ICraftMessage craftMessage = CraftList.Instance[craftState.craftId];
			if(craftMessage == null)
				return false;

			// Remaining time includes earlier unfinished slots, so a value above this craft's
			// maturity means the slot is still waiting; for example, maturity 30 with 45 remaining
			// leaves 15 belonging to earlier slots.
			long timeRemaining = TimeRemainingUntilSlotFinishes(craftQueueId, slotIndex, now);

			// Can't fertilize lower than fertilized time.
			if(timeRemaining > craftMessage.BaseCraft.GetMaturity())
				return false;

			// 0 means the slot is already done, so there is nothing to speed up.
			if(timeRemaining <= 0)
				return false;

			// The cost is computed at the same now that FertilizeGlobalCraft passes, so the
			// checked amount matches the amount spent.
			int fertilizeCost = GetFertilizeCost(craftQueueId, slotIndex, now);
			if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(fertilizeCost))
				return false;

			return true;
		}

		/// <summary>
		/// FertilizeSlot completes all earlier slots, marks this one Fertilized and moves the start
		/// time to now, so the next unfinished slot begins at once.
		/// </summary>
		public bool FertilizeGlobalCraft(int craftQueueId, int slotIndex)
		{
			long now = TimeUtils.Now;

			if(!CanFertilizeGlobalCraft(craftQueueId, slotIndex, now))
				return false;

			UserGlobalCraftQueueMessage queue = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			UserGlobalCraftStateMessage craftState = queue.CraftStateAtIndex(slotIndex);
			int cost = GetFertilizeCost(craftQueueId, slotIndex, now);
			int craftId = craftState.craftId;

			var changeEvent = new FertilizeGlobalCraftChangeEventMessage(craftQueueId, craftId, slotIndex, cost);
			changeEvent.ChangeEventMessage.time = now;
			Singleton<ChangeEventController>.Instance.AddChangeEvent(changeEvent);

			LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(cost);

			UserGlobalCraftQueueList.Instance.FertilizeSlot(craftQueueId, slotIndex, now);
			OnGlobalCraftFertilized.Invoke(craftQueueId, craftId);
			return true;
		}
		#endregion

		#region Storing
		/// <summary>
		/// A slot may be stored once it is in a finished state or its remaining time has reached 0;
		/// the index is checked only against the queue length, so slots need not be stored in
		/// order.
		/// </summary>
		public bool CanStoreGlobalCraft(int craftQueueId, int slotIndex, long now)
		{
			IGlobalCraftQueueMessage globalCraftQueueMessage = GlobalCraftQueueList.Instance.LoadById(craftQueueId);
			if(globalCraftQueueMessage == null)
				return false;

			UserGlobalCraftQueueMessage userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			if(userGlobalCraftQueueMessage == null)
				return false;

			if(userGlobalCraftQueueMessage.queueCrafts.Count <= slotIndex)
				return false;

			UserGlobalCraftStateMessage craftState = userGlobalCraftQueueMessage.queueCrafts[slotIndex];
			ICraftMessage queuedCraftMessage = CraftList.Instance.LoadById(craftState.craftId);
			if(queuedCraftMessage == null)
				return false;

			// Only check if finished if the craft hasn't been fertilized
			if(!craftState.IsInFinishedState())
			{
				var timeRemaining = TimeRemainingUntilSlotFinishes(craftQueueId, slotIndex, now);
				if(timeRemaining > 0)
				{
					return false;
				}
			}

			// Space for the full product quantity is required only for unfertilized slots;
			// StoreGlobalCraft passes the negated fertilized flag to StoreBoardItem.
			if(!craftState.IsFertilized() && BoardStorageManager.Instance.GetAvailableSpaceForItem(queuedCraftMessage.BaseCraft.product.itemId) < queuedCraftMessage.BaseCraft.product.quantity)
				return false;

			return true;
		}

		/// <summary>
		/// Storing a slot that is not in a finished state moves startTime forward by its maturity
		/// before removal, so later slots keep their finish times. Example: startTime 100, slot 0
		/// maturity 50, slot 1 maturity 30; slot 1 ends at 180, and after slot 0 is removed with
		/// startTime 150 it still ends at 150+30=180.
		/// </summary>
		public bool StoreGlobalCraft(int craftQueueId, int slotIndex = kFirstSlot)
		{
			// Store in order
			var now = TimeUtils.Now;

			if(!CanStoreGlobalCraft(craftQueueId, slotIndex, now))
				return false;

			UserGlobalCraftQueueMessage queue = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			int craftId = queue.queueCrafts[slotIndex].craftId;
			ICraftMessage queuedCraftMessage = CraftList.Instance[craftId];

			CraftProductMessage productMessage = queuedCraftMessage.BaseCraft.product;

			// Read before RemoveCraftAtSlot, after which the slot is gone.
			bool fertilized = queue.queueCrafts[slotIndex].IsFertilized();
			if(!queue.queueCrafts[slotIndex].IsInFinishedState())
			{
				queue.startTime += queuedCraftMessage.BaseCraft.GetMaturity();
			}

			var changeEvent = new StoreGlobalCraftChangeEventMessage(craftQueueId, craftId, productMessage.itemId, productMessage.quantity, slotIndex);
			changeEvent.ChangeEventMessage.time = now;
			Singleton<ChangeEventController>.Instance.AddChangeEvent(changeEvent);

			UserGlobalCraftQueueList.Instance.RemoveCraftAtSlot(craftQueueId, slotIndex);

			BoardStorageManager.Instance.StoreBoardItem(productMessage.itemId, productMessage.quantity, !fertilized);

			// The subclass hook runs after the product is in storage and before
			// OnGlobalCraftStored and the broadcasts.
			HandleGlobalCraftStored(craftQueueId, craftId, productMessage);

			OnGlobalCraftStored.Invoke(craftQueueId, craftId);
			EventManager.Broadcast<GainItemEvent>(new GainItemEvent(productMessage.itemId, productMessage.quantity));
			EventManager.Broadcast<HarvestGlobalCraftProductEvent>(new HarvestGlobalCraftProductEvent(productMessage.itemId));

			return true;
		}

		/// <summary>
		/// Empty in the base class.
		/// </summary>
		protected virtual void HandleGlobalCraftStored(int craftQueueId, int craftId, CraftProductMessage productMessage)
		{

		}
		#endregion

		#region Add Slot
		/// <summary>
		/// The price depends on how many slots are already unlocked; returns int.MaxValue when the
		/// definition or user state is missing.
		/// </summary>
		public int UnlockNextSlotCost(int craftQueueId)
		{
			IGlobalCraftQueueMessage globalCraftQueueMessage = GlobalCraftQueueList.Instance.LoadById(craftQueueId);
			if(globalCraftQueueMessage == null)
				return int.MaxValue;

			UserGlobalCraftQueueMessage userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			if(userGlobalCraftQueueMessage == null)
				return int.MaxValue;

			int currentNumSlots = userGlobalCraftQueueMessage.unlockedSlots;
			return globalCraftQueueMessage.UnlockSlotFavorCost(currentNumSlots);
		}

		public virtual bool CanUnlockNextSlot(int craftQueueId)
		{
			IGlobalCraftQueueMessage globalCraftQueueMessage = GlobalCraftQueueList.Instance.LoadById(craftQueueId);
			if(globalCraftQueueMessage == null)
				return false;

			UserGlobalCraftQueueMessage userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			if(userGlobalCraftQueueMessage == null)
				return false;

			// maxQueueSlots caps unlocking; the cost is checked only below that cap.
			if(userGlobalCraftQueueMessage.unlockedSlots >= globalCraftQueueMessage.BaseGlobalCraftQueue.maxQueueSlots)
				return false;

			int cost = UnlockNextSlotCost(craftQueueId);
			if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost))
				return false;

			return true;
		}

		public bool UnlockNextSlot(int craftQueueId)
		{
			if(!CanUnlockNextSlot(craftQueueId))
				return false;

			var queue = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(craftQueueId);
			int currentNumSlots = queue.unlockedSlots;

			int cost = UnlockNextSlotCost(craftQueueId);

			// Records the slot count from before the unlock together with the cost.
			var changeEvent = new UnlockGlobalCraftSlotChangeEventMessage(craftQueueId, currentNumSlots, cost);
			Singleton<ChangeEventController>.Instance.AddChangeEvent(changeEvent);

			LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(cost);

			UserGlobalCraftQueueList.Instance.UnlockNextSlot(craftQueueId);
			OnGlobalCraftSlotUnlocked.Invoke(craftQueueId, kFirstSlot);

			return true;
		}
		#endregion

		#region Queue Management
		/// <summary>
		/// Existing user queues are left unchanged, so repeated calls keep saved progress.
		/// </summary>
		public void AddGlobalCraftQueuesIfMissing(List<int> craftQueueIds)
		{
			for(int i=0; i<craftQueueIds.Count; ++i)
			{
				int craftQueueId = craftQueueIds[i];
				AddIndividualGlobalCraftQueueIfMissing(craftQueueId);
			}
		}

		/// <summary>
		/// A new user queue starts empty, with the definition's initial slot count and startTime 0;
		/// the first enqueue sets the real start. The definition for craftQueueId must exist.
		/// </summary>
		public void AddIndividualGlobalCraftQueueIfMissing(int craftQueueId)
		{
			if(!UserGlobalCraftQueueList.Instance.ContainsKey(craftQueueId))
			{
				IGlobalCraftQueueMessage queue = GlobalCraftQueueList.Instance.LoadById(craftQueueId);
				UserGlobalCraftQueueMessage userCraftQueue = new UserGlobalCraftQueueMessage();
				userCraftQueue.craftQueueId = craftQueueId;
				userCraftQueue.unlockedSlots = queue.BaseGlobalCraftQueue.initialQueueSlots;
				userCraftQueue.queueCrafts = new List<UserGlobalCraftStateMessage>();
				userCraftQueue.startTime = 0;

				UserGlobalCraftQueueList.Instance.UpdateOrAddUserGlobalCraftQueue(userCraftQueue);
			}
		}

		/// <summary>
		/// Counts every slot, including finished ones not yet stored, so this can report full while
		/// CanEnqueueGlobalCraft still allows an enqueue. Requires existing user state.
		/// </summary>
		public bool IsGlobalCraftQueueFull(int globalCraftQueueId)
		{
			var userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(globalCraftQueueId);
			return userGlobalCraftQueueMessage.queueCrafts.Count >= userGlobalCraftQueueMessage.unlockedSlots;
		}

		/// <summary>
		/// A queue with no user state counts as locked, as does one with zero unlocked slots.
		/// </summary>
		public bool IsGlobalCraftQueueLocked(int globalCraftQueueId)
		{
			var userGlobalCraftQueueMessage = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(globalCraftQueueId);
			if(userGlobalCraftQueueMessage == null)
				return true;

			return userGlobalCraftQueueMessage.unlockedSlots == 0;
		}
		#endregion
	}
}
