/*
 * Runs the client side of a timed order set. It builds order wrappers from the order-set model and
 * uses coroutines to watch the cooldown and expiry times. It also completes single orders or the
 * whole set, paying with stored items or with favor. New data reaches the model through the game
 * context or through the nested request observer, and each arrival leads to Initialize, which
 * rebuilds _orders and restarts the coroutines. Completing actions spend or award currency, update
 * board storage, queue change events and raise static events for listeners. Cooldown and Timeout
 * on the order-set entity are shared state: the coroutines and most queries compare them with the
 * current time.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using Belsavel.Events;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Crafting;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Rewards;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Loot;
using Belsavel.Items;
using Belsavel.Game.TimedOrderset;
using Belsavel.UI;
using Belsavel.Game.ChangeEvents;

namespace Belsavel.Game
{
	using TimedOrderSetModel = Belsavel.Core.GameContextModel<AppTimedOrderSetMessage, AppTimedOrderset>;
	using ConstantsModel = Belsavel.Core.GameContextModel<AppConstantsMessage, AppConstants>;
	using CraftListModel = Belsavel.Core.GameContextModel<Belsavel.Crafting.CraftDictionaryMessage, AppCraftList>;

	// singleton wouldn't be serializable unless we define it as such 
	[System.Serializable]
	public class AppTimedOrderSetManager : Singleton<AppTimedOrderSetManager>, 
	IEventListener<UpdateHaveItemEvent> {
		/// <summary>
		/// Rebuilt from the model's orders on each Initialize; every lookup, cost and completion
		/// method walks this list, so it stays empty until the model has data.
		/// </summary>
		[UnityEngine.SerializeField]
		List<IAppTimedOrder> _orders = new List<IAppTimedOrder>();

		/// <summary>
		/// Throttles order-set requests and routes the reply back to the manager; the constructor
		/// is private, so requests can only start through MakeRequest.
		/// </summary>
		class TimedOrderApiRequestObserver : IAPIRequestObserver {
			const long _timeout = 5; // no more than once per 5 seconds
			/// <summary>
			/// Static, so the throttle is shared by all observer instances; it is updated only when
			/// a request is actually sent.
			/// </summary>
			static long _lastRequest = 0;
			Action<bool> _callback;

			TimedOrderApiRequestObserver(Action<bool> callback)
			{
				_callback = callback;
			}

			/// <summary>
			/// Sends a request unless one was sent within the last _timeout seconds, and
			/// forceRefresh skips that check. Example: last request at 100 and a call at 104 gives
			/// 4 &gt; 5, which is false, so nothing is sent and false is returned; a call at 106
			/// sends. The callback is handed to an observer only when a request goes out, so a
			/// refused call never runs it.
			/// </summary>
			public static bool MakeRequest(Action<bool> callback = null, bool forceRefresh = false, long refreshStartTime = 0)
			{
				long currentTime = TimeUtils.UnixTime;
				// The comparison is strict, so a call exactly five seconds after the last one is
				// still refused.
				if((forceRefresh || (currentTime - _lastRequest) > _timeout))
				{
					StormAPI.Instance.PerformRequest(new TimedOrderRequestOrderMessage(forceRefresh, refreshStartTime),
					                                 new TimedOrderApiRequestObserver(callback));
					_lastRequest = currentTime;
					return true;
				}
				return false;
			}
			
			/// <summary>
			/// Initialize runs before the callback so the callback already sees the rebuilt orders.
			/// </summary>
			public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response) {
				// upon receipt of new order set, relaunch coroutines
				AppTimedOrderSetManager.Instance.Initialize();
				
				if (_callback != null) {
					_callback(true);
				}
			}
			
			/// <summary>
			/// On error only the callback is told; manager state is left as it was.
			/// </summary>
			public void OnAPIRequestError(IAPIRequest request, ResponseMessage response) {
				if (_callback != null) {
					_callback(false);
				}
			}
		}

		static string kFeatureName = "AppTimedOrdersetManager";
		
		[UnityEngine.SerializeField]
		List<Rewards.IReward> _rewardList; 

		/// <summary>
		/// Read once, when the class is first used, so the constants model must already hold this
		/// value by then.
		/// </summary>
		static int kTimedOrderBoardItemId = ConstantsModel.Instance.TimedOrderSetItemId;

		/// <summary>
		/// Each event starts with an empty delegate, so raising it needs no null check.
		/// </summary>
		public static event Action OnOrderSetRefreshed = delegate {};
		public static event Action OnOrderSetTimerRefreshed = delegate {};
		public static event Action OnOrderSetStarted = delegate {};
		public static event Action OnOrderFulfilled = delegate {};
	
		/// <summary>
		/// Must be paired with DetachFromEvents; Awake and OnDestroy do this.
		/// </summary>
		public void AttachToEvents() {
			EventManager.AttachListener<UpdateHaveItemEvent>(this);
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
		}

		// catch item purchase so we can start order set 
		public void OnEventReceived(UpdateHaveItemEvent itemEvent) {
			// Getting the timed-order board item starts the set. If orders are not loaded yet, a
			// request is made and the set starts only on success; if MakeRequest is throttled, no
			// callback exists and this event starts nothing.
			if (itemEvent.ItemId == kTimedOrderBoardItemId) {
				// if we haven't requested the order set yet, request order set
				// which will start order set in callback
				if (TimedOrderSetModel.Instance.Orderset == null || 
				    !IsOrderSetReady()) {
					TimedOrderApiRequestObserver.MakeRequest((bool success) => {
						if(success)
						{
							AppTimedOrderSetManager.Instance.StartOrderset(true);  
						}
					});
				} else { // otherwise just start order set and timer
					AppTimedOrderSetManager.Instance.StartOrderset(true);
				}
			}
		}

		public void DetachFromEvents() {
			EventManager.DetachListener<UpdateHaveItemEvent>(this);
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
		}

		public void InitializeSingleton() {
			// called if using GameObject and monobehavior 
			// otherwise specify constructor 
		}

		/// <summary>
		/// Events are attached first so a later TimedOrderList update can still trigger Initialize
		/// when the model has no data yet.
		/// </summary>
		void Awake() {
			AttachToEvents();
			// initialize only if we already have data 
			// otherwise wait until it's done 
			if (TimedOrderSetModel.Instance.HasData())
			{
				Initialize();
			}
		}
		
		protected override void OnDestroy() {
			DetachFromEvents();
			base.OnDestroy();
		}

		public void HandleGameContextUpdated(Dictionary<string, object> gameContextData){
			// since gameContextUpdated gets called a lot, only do work for our case 
			if (gameContextData.ContainsKey("TimedOrderList")) {
				Initialize();
			}
		}

		/// <summary>
		/// Replaces _orders with fresh wrappers. The expiry watch starts whenever the incoming list
		/// exists, and the cooldown watch starts only while on cooldown. OnOrderSetRefreshed is
		/// raised even when the list is null. The capacity of 6 is only an initial size, so more
		/// orders still fit.
		/// </summary>
		void Initialize() {
			_orders = new List<IAppTimedOrder>(6);
			List<AppTimedOrderMessage> incomingList = TimedOrderSetModel.Instance.Orderset.orders;
			// stop all coroutines if we had a running countdown 
			StopAllCoroutines();
			if ((incomingList != null)) {
				for (int i = 0; i < incomingList.Count; i++) {
					_orders.Add(new AppTimedOrder(incomingList[i]));
				}
				if (IsOnCooldown()) {
					StartCoroutine(FinishCooldownCoroutine());
				}
				StartCoroutine(ExpireCoroutine());
			}
			OnOrderSetRefreshed();
		}

		/// <summary>
		/// Polls until Cooldown has passed, then starts the set with setTimer false, so Timeout
		/// keeps its current value.
		/// </summary>
		IEnumerator FinishCooldownCoroutine() {
			while(true) {
				if(TimedOrderSetModel.Instance.OrdersetEntity.Cooldown < TimeUtils.Now) {
					StartOrderset(false);
					yield break;
				} else {
					// The longest we can wait here is 10s.
					// This ensures that we don't end up with floats that are too large for WaitForSeconds.
					var WaitAmount = Mathf.Min(10, Mathf.Max((float) (TimedOrderSetModel.Instance.OrdersetEntity.Cooldown - TimeUtils.Now), 0));
					yield return new WaitForSeconds(WaitAmount);
				}
			}
		}

		/// <summary>
		/// On expiry it queues the expire event, clears the model's orders and sets a local
		/// cooldown. It then asks for a new set, which may be throttled, and raises
		/// OnOrderSetRefreshed so listeners see the emptied set.
		/// </summary>
		IEnumerator ExpireCoroutine() {
			while(true) {
				if(TimedOrderSetModel.Instance.OrdersetEntity.Timeout < TimeUtils.Now) {
					// When the order set expires, the only client data we care about is what was taken away.
					// This event keeps track of high scores.
					IChangeEvent ce = new TimedOrderExpireOrderSetChangeEventMessage();

					ChangeEventController.Instance.AddChangeEvent(ce);
					// Clearing makes IsOrderSetReady false, so the next board-item event requests
					// a new set.
					TimedOrderSetModel.Instance.Orderset.orders.Clear();

					// Game server's routine that requests this order has probably been killed by the game resetting on the server.
					TimedOrderSetModel.Instance.OrdersetEntity.Cooldown = TimeUtils.Now + ConstantsModel.Instance.TimedOrderSetTimeout;
					TimedOrderApiRequestObserver.MakeRequest();
					OnOrderSetRefreshed();
					yield break;
				} else {
					// The longest we can wait here is 10s.
					// This ensures that we don't end up with floats that are too large for WaitForSeconds.
					var WaitAmount = Mathf.Min(10, Mathf.Max((float) (TimedOrderSetModel.Instance.OrdersetEntity.Timeout - TimeUtils.Now), 0));
					yield return new WaitForSeconds(WaitAmount);
				}
			}
		}
			
		/// <summary>
		/// Returns the live list, not a copy; Initialize assigns a new list, so a reference held
		/// across a refresh goes stale.
		/// </summary>
		public List<IAppTimedOrder> GetCurrentOrders() {
			return _orders;
		}

		/// <summary>
		/// Builds a new list on each call; an order counts as open while IsFulfilled is false.
		/// </summary>
		public List<IAppTimedOrder> GetUnfulfilledOrders() {
			List<IAppTimedOrder> openOrders = new List<IAppTimedOrder>();
			for(int i = 0; i < _orders.Count; ++i) {
				if(!_orders[i].IsFulfilled)
					openOrders.Add(_orders[i]);
			}
			return openOrders;
		}

		public long GetExpireTime() {
			return TimedOrderSetModel.Instance.OrdersetEntity.Timeout;
		}	

		/// <summary>
		/// Expired once Timeout is at or before now; TimeLeft is then zero or negative.
		/// </summary>
		public bool IsExpired() {
			return GetExpireTime() <= TimeUtils.Now;
		}
		
		/// <summary>
		/// Reads the model rather than _orders, so it can differ from _orders until Initialize
		/// runs; OnEventReceived checks Orderset for null before calling this.
		/// </summary>
		public bool IsOrderSetReady() {
			return TimedOrderSetModel.Instance.Orderset.orders != null && !TimedOrderSetModel.Instance.Orderset.orders.IsEmpty();
		}

		/// <summary>
		/// Cost is prorated by the currency converter from the full cooldown length (Cooldown minus
		/// StartTime), the base cost TimedOrderSetCooldownFavorCost and the seconds left. A now of
		/// 0 means the current time; SpeedUpCooldown passes one timestamp so the cost and the event
		/// time agree.
		/// </summary>
		public int GetFavorCostToSpeedUpCooldown(long now = 0)
		{
			if (now == 0)
			{
				now = TimeUtils.Now;
			}

			int cooldownDuration = (int)(TimedOrderSetModel.Instance.OrdersetEntity.Cooldown - TimedOrderSetModel.Instance.OrdersetEntity.StartTime);
			return CurrencyConverterFactory.GetFactory().ProratedFertilizeCost(cooldownDuration, ConstantsModel.Instance.TimedOrderSetCooldownFavorCost, (int)CooldownTimeLeft(now));
		}

		/// <summary>
		/// Goes negative after expiry.
		/// </summary>
		public long TimeLeft {
			get {
				return GetExpireTime() - TimeUtils.Now;
			}
		}

		/// <summary>
		/// With no orders the loop rejects nothing, so an empty set counts as fulfilled unless on
		/// cooldown.
		/// </summary>
		public bool IsOrderSetFulfilled() {
			if(IsOnCooldown())
				return false;
			
			for (int i = 0; i < _orders.Count; ++i) {
				if (!_orders[i].IsFulfilled) {
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// True when every order is either already fulfilled or individually ready to deliver.
		/// </summary>
		public bool IsReadyToDeliver()
		{
			if(IsOnCooldown())
				return false;

			for (int i = 0; i < _orders.Count; ++i) {
				if (!_orders[i].IsFulfilled && !_orders[i].IsReadyToDeliver) {
					return false;
				}
			}
			
			return true;
		}
		
		public bool IsReadyToDeliverPartial() {
			// Excluding full readiness keeps the partial and full states from overlapping: true
			// only when some, but not all, orders can be delivered.
			if(IsOnCooldown() || IsReadyToDeliver())
				return false;
			for (int i = 0; i < _orders.Count; ++i) {
				if (_orders[i].IsReadyToDeliver) {
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Strict comparison: at Cooldown equal to now the cooldown is over, which is why
		/// SetTimedOrdersetTimer sets Cooldown to now.
		/// </summary>
		public bool IsOnCooldown() {
			return TimeUtils.Now < TimedOrderSetModel.Instance.OrdersetEntity.Cooldown;
		}

		/// <summary>
		/// Same now-of-0 convention as the cost method; the result is negative once the cooldown
		/// has ended.
		/// </summary>
		public long CooldownTimeLeft(long now = 0)
		{
			if (now == 0)
			{
				now = TimeUtils.Now;
			}

			return TimedOrderSetModel.Instance.OrdersetEntity.Cooldown - now;
		}
	
		/// <summary>
		/// Holds the list built by the most recent ApplyLoot.
		/// </summary>
		public List<IReward> GetLootRewards() {
			return _rewardList;
		}
		
		/**
		 * Get the icon names of all items that might be random rewards when the timed order set is completed
		 **/
		public List<string> GetLootRewardIcons() {
			return TimedOrderSetModel.Instance.Orderset.lootRewardIcons;
		}

		public string LockedMessageHeader {
			get { return TimedOrderSetModel.Instance.Orderset.lockedMessageHeader; }
		}
		
		public string LockedMessageDescription {
			get { return TimedOrderSetModel.Instance.Orderset.lockedMessageDescription; }
		}
		
		public string GuideImageName {
			get { return TimedOrderSetModel.Instance.Orderset.guideImageName; }
		}
		
		public string GuideName {
			get { return TimedOrderSetModel.Instance.Orderset.guideName; }
		}
		
		public string GuideInfoDescription {
			get { return TimedOrderSetModel.Instance.Orderset.guideInfoDescription; }
		}
		
		public int ScheduleIndex {
			get { return TimedOrderSetModel.Instance.Orderset.scheduleIndex; }
		}
		
		public int RewardTier {
			get { return TimedOrderSetModel.Instance.Orderset.rewardTier; }
		}

		public int NumberOfBalloons {
			// The reward tier is used directly as an index into the balloon schedule.
			get { return ConstantsModel.Instance.TimedOrderSetBalloonSchedule[RewardTier]; }
		}
		
		/**
		 * Get random balloon distribution from list of possible distributions 
		 **/
		public List<float> GetRandomBalloonDistribution() {
			int rewardTier = RewardTier;
			var timedOrderBalloonMessage = ConstantsModel.Instance.TimedOrderSetBalloonDistributionsDictionary[rewardTier];
			// The int overload of Random.Range excludes its upper bound, so the index is always
			// below the distribution count.
			int randomIndex = UnityEngine.Random.Range(0, timedOrderBalloonMessage.distributions.Count);
			return timedOrderBalloonMessage.distributions[randomIndex].distribution;
		}
		
		/// <summary>
		/// Returns the first order with a matching key, or null when none matches.
		/// </summary>
		public IAppTimedOrder GetTimedOrderByKey(string key)  {
			for (int i = 0; i < _orders.Count; i++) {
				if (_orders[i].Key == key) {
					return _orders[i];
				}
			}
			
			return null;
		}
		
		/**
		 * Returns whether or not the given craft will fulfill an order
		 **/
		public bool IsCraftTimedOrder(int craftId) {
			
			// False during cooldown. Otherwise true when the craft produces an item that some
			// still-unfulfilled requirement needs; crafts are looked up by their result item id.
			if(IsOnCooldown())
				return false;
			
			for (int i = 0; i < _orders.Count; i++) {
				List<ItemRequirement> requirements = _orders[i].GetRequirements();
				for (int j = 0; j < requirements.Count; j++) {
					if (requirements[j].IsFulfilled()) {
						continue;
					}
					
					List<AppCraftMessage> crafts = CraftListModel.Instance.GetCraftsWithResult(requirements[j].ItemId);
					AppCraftMessage craftMessage = crafts.Find(delegate(AppCraftMessage thisCraftMessage) {
						return thisCraftMessage.BaseCraft.craftId == craftId;
					});
					if(craftMessage != null)
						return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Returns -1 when no key matches. The index is sent in change events, so it relies on
		/// _orders keeping the model's order.
		/// </summary>
		public int GetIndexForOrder(IAppTimedOrder order) {
			for (int i = 0; i < _orders.Count; i++) {
				if (order.Key == _orders[i].Key) {
					return i;					
				}
			}
			return -1;			
		}
		
		/**
		 * Gets favor to cost to fulfill an order
		 **/
		public int GetFavorSpeedupCostForOrder(AppTimedOrder order) {
			return GetFavorSpeedupCostForOrder(order.Key);
		}

		public int GetMissingFavorSpeedupCooldown() {
			// Asks the currency manager how much favor is missing against the cooldown speedup
			// cost.
			return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyMissing(GetFavorCostToSpeedUpCooldown(), CurrencyType.FAVOR);
		}
		
		public int GetMissingFavorSpeedupCostForOrder(string key) {
			return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyMissing(GetFavorSpeedupCostForOrder(key), CurrencyType.FAVOR);
		}
		
		public int GetMissingFavorSpeedupCostForOrderSet() {
			return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyMissing(GetFavorSpeedupCostForOrderSet(), CurrencyType.FAVOR);
		}
		
		/**
		 * Gets favor to cost to fulfill an order
		 **/
		public int GetFavorSpeedupCostForOrder(string key) {
			// An unknown key costs 0.
			for (int i = 0; i < _orders.Count; ++ i) {
				if (_orders[i].Key == key ) {
					return GetFavorSpeedupCostForOrderInternal(_orders[i]);
				}
			}
			return 0;
		}

		/// <summary>
		/// Fulfilled orders add 0, so this is the cost of whatever is still open.
		/// </summary>
		public int GetFavorSpeedupCostForOrderSet() {
			int unifulfilledCost = 0;
			for (int i = 0; i < _orders.Count; i++) {
				unifulfilledCost += GetFavorSpeedupCostForOrderInternal(_orders[i]);
			}
			return unifulfilledCost;
		}
	
		/// <summary>
		/// Only items not already in storage are charged. Example: required 5 with 2 fulfilled
		/// leaves 3; with 1 in storage, 2 are charged; at a favor cost of 4 that is 8. Max(0) stops
		/// surplus storage from going negative and lowering the total.
		/// </summary>
		private int GetFavorSpeedupCostForOrderInternal(IAppTimedOrder order) {
			if (order.IsFulfilled) {
				return 0;
			}
			// cost of getting all required items 
			// cost of all items in order - cost to store in board 
			int cost = 0;
			List<ItemRequirement> requirements = order.GetRequirements();
			for (int i = 0; i < requirements.Count; i++) {
				int itemRequired = requirements[i].GetRequiredCount() - requirements[i].GetFulfilledCount();
				if (itemRequired == 0) {
					continue; // item is already fulfilled
				}
				int toStore = Mathf.Max(0, itemRequired - BoardStorageManager.Instance.GetNumberInStorage(requirements[i].ItemId));
				ICellBoardItem itemData = ItemFactory.LoadById<ICellBoardItem>(requirements[i].ItemId);
				cost += itemData.FavorCost * toStore;
			}
			return cost;
		}

		public int GetFavorSpeedupCostRefreshOrderset() {
			return ConstantsModel.Instance.TimedOrdersetRefreshCost;
		}
		
		/**
		 * Requests new timed order set if the last one expired already 
		 **/
		public bool RequestNewTimedOrderSetIfNecessary() {
			// Short-circuits: while not expired it returns true with no request; once expired it
			// returns whether a request was sent.
			return !IsExpired() || TimedOrderApiRequestObserver.MakeRequest();
		}
		
		/**
		 * Starts a new order set 
		 **/
		public void StartOrderset(bool setTimer) {
			// Queues the start event and raises OnOrderSetStarted. The timer is reset only when
			// setTimer is true, as for a board-item event; the end of the cooldown passes false.
			IChangeEvent ce = new TimedOrderStartOrderSetChangeEventMessage();
			ChangeEventController.Instance.AddChangeEvent(ce);
			
			OnOrderSetStarted();

			if (setTimer) {
				SetTimedOrdersetTimer();
			}
		}
		
		/**
		 * Completes order set 
		 **/
		public bool CompleteOrderSet() {
			// Order of steps: check readiness, complete remaining orders through CompleteOrder,
			// roll and apply loot, queue the loot event, broadcast, stop coroutines, request the
			// next set, then clear orders and start a cooldown. If CompleteAllUnfulfilledOrders
			// returns false, orders completed before that point stay completed.
			if(!IsReadyToDeliver())
				return false;
			
			if(!CompleteAllUnfulfilledOrders())
				return false;

			TimedOrderCompleteOrdersetChangeEventMessage ceLoot = new TimedOrderCompleteOrdersetChangeEventMessage();
			string hashString;
			// The loot event's time is passed as now for selection; ApplyLoot then overwrites that
			// time with the current time to form the hash.
			Dictionary<int, int> lootMap = ApplyLoot(ceLoot, out hashString, ceLoot.ChangeEventMessage.time);
			ceLoot.Initialize(lootMap, hashString);

			ChangeEventController.Instance.AddChangeEvent(ceLoot);
			
			EventManager.Broadcast(new TimedOrdersetCompleteOrdersetEvent());
			
			// Stops the expiry coroutine so it cannot act on the set being cleared.
			StopAllCoroutines();

			TimedOrderApiRequestObserver.MakeRequest();
			TimedOrderSetModel.Instance.Orderset.orders.Clear();
			// IsOnCooldown stays true for TimedOrderSetTimeout seconds, which blocks further
			// completion until then.
			TimedOrderSetModel.Instance.OrdersetEntity.Cooldown = TimeUtils.Now + ConstantsModel.Instance.TimedOrderSetTimeout;

			return true;
		}
		
		/**
		 * Completes timed order set with favor
		 **/
		public bool CompleteOrdersetWithFavor() {
			// Spends the whole set's favor once, then handles each unfulfilled order: it pays the
			// coin reward, uses stored items first and marks every requirement fulfilled. Example:
			// 3 still needed with 1 stored unstores 1 and fulfills 3. Returns false without
			// changes when the favor cannot be spent.
			int favorCost = GetFavorSpeedupCostForOrderSet();
			bool neededCurrency = LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(favorCost, CurrencyType.FAVOR);
			if(!neededCurrency)
				return false;
			
			for(int i = 0; i < _orders.Count; i++) {
				if (!_orders[i].IsFulfilled) {
					// Add coin Reward
					LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(_orders[i].CoinReward, CurrencyType.COIN);
					
					// Get requirements 
					List<ItemRequirement> requirements = _orders[i].GetRequirements();
					for (int j = 0; j < requirements.Count; j++) {
						if (requirements[j].IsFulfilled()) {
							continue;
						}
						int toFulfill = requirements[j].GetRequiredCount() - requirements[j].GetFulfilledCount();
						int toRemoveFromStorage = Mathf.Min(toFulfill, BoardStorageManager.Instance.GetNumberInStorage(requirements[j].ItemId));
						if (toRemoveFromStorage > 0) {
							BoardStorageManager.Instance.UnstoreItem(requirements[j].ItemId, toRemoveFromStorage);
						}
						requirements[j].Fulfill(toFulfill);
					}
					
					EventManager.Broadcast(new TimedOrdersetCompleteOrderEvent());
					OnOrderFulfilled();
				}
			}

			IChangeEvent ce = new TimedOrderCompleteOrdersetWithFavorChangeEventMessage(favorCost);
			ChangeEventController.Instance.AddChangeEvent(ce);
				
			return neededCurrency;
		}
		
		/**
		 * Completes timed order
		 **/
		private bool CompleteAllUnfulfilledOrders() {
			// The && short-circuits, so after the first failure later orders are not attempted.
			bool result = true;
			for (int i = 0; i < _orders.Count; i++) {
				if (!_orders[i].IsFulfilled) {
					result = result && CompleteOrder(_orders[i].Key);
				}
			}
			
			return result;
		}

		/**
		 * Sets local timer for order set 
		 **/
		void SetTimedOrdersetTimer() {
			// Cooldown equal to now ends the cooldown at once, given the strict check in
			// IsOnCooldown, and Timeout runs a full TimedOrderSetTimeout from now.
			TimedOrderSetModel.Instance.OrdersetEntity.Cooldown = TimeUtils.Now;
			TimedOrderSetModel.Instance.OrdersetEntity.Timeout = TimeUtils.Now + ConstantsModel.Instance.TimedOrderSetTimeout;
			OnOrderSetTimerRefreshed();
		}
		
		/// <summary>
		/// Returns false when not on cooldown or when the favor cannot be spent. One timestamp,
		/// time, feeds both the cost and the change event.
		/// </summary>
		public bool SpeedUpCooldown() {
			if (!IsOnCooldown()) {
				return false;
			}
			long time = TimeUtils.Now;
			int favorCost = GetFavorCostToSpeedUpCooldown(time);
			bool neededCurrency = LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(favorCost, CurrencyType.FAVOR);
			if(!neededCurrency)
				return false;

			SetTimedOrdersetTimer();
			TimedOrderSpeedUpCooldownWithFavorChangeEventMessage ce = new TimedOrderSpeedUpCooldownWithFavorChangeEventMessage(favorCost);
			ce.ChangeEventMessage.time = time;
			ChangeEventController.Instance.AddChangeEvent(ce);

			StopCoroutine("FinishCooldownCoroutine");
			return neededCurrency;
		}
		
		/// <summary>
		/// Pays the fixed refresh cost, shows a processing dialog and forces a request that skips
		/// the throttle. The dialog is dismissed whether the request succeeds or fails; on success
		/// the observer runs Initialize.
		/// </summary>
		public bool RefreshOrderSet() {
			int favorCost = GetFavorSpeedupCostRefreshOrderset();

			bool neededCurrency = LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(favorCost, CurrencyType.FAVOR);
			if(!neededCurrency)
				return false;

			long refreshStartTime = TimeUtils.Now;

			ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
			TimedOrderApiRequestObserver.MakeRequest(delegate(bool unused) {
				ProcessingViewController.Dismiss();
			}, true, refreshStartTime);

			// Returns as soon as the request is sent, before any reply arrives.
			return true;
			
			// VC will request and start orderset after we dismiss 
			// App timed order set manager will broadcast order set refreshed 
			// which will refresh the UI 
		}
		
		/**
		 * Removes items from storage for the given order 
		 **/
		private bool ConsumeItemsForOrder(IAppTimedOrder order) {
			// consume all storage items for an order
			// Walk order requirements 
			List<ItemRequirement> requirements = order.GetRequirements();
			// Each requirement is checked before its items are unstored, but requirements handled
			// earlier stay consumed and fulfilled if a later one returns false.
			for (int i = 0; i < requirements.Count; i++) {
				if (requirements[i].IsFulfilled()) {
					continue;
				}
				int toFulfill = requirements[i].GetRequiredCount() - requirements[i].GetFulfilledCount();
				
				// check if we have enough before removing from storage to not lose items 
				if (!BoardStorageManager.Instance.HasItem(requirements[i].ItemId, toFulfill)) {
					return false;
				}
				
				BoardStorageManager.Instance.UnstoreItem(requirements[i].ItemId, toFulfill);
				requirements[i].Fulfill(toFulfill);
			}

			return true;
		}
		
		/**
		 * Store necessary items to fulfill this order 
		 **/
		private void StoreItemsToFullfillOrder(IAppTimedOrder order) {
			List<ItemRequirement> requirements = order.GetRequirements();
			for (int i = 0; i < requirements.Count; i++) {
				if (requirements[i].IsFulfilled()) {
					continue;
				}
				int toFulfill = requirements[i].GetRequiredCount() - requirements[i].GetFulfilledCount();
				
				// Get how much of it we have in the boardwalk 
				int totalInStorage = Mathf.Max(0, toFulfill - (int)BoardStorageManager.Instance.GetCurrentSpaceUsedByItem(requirements[i].ItemId));
				if (totalInStorage != 0) {
					BoardStorageManager.Instance.StoreBoardItem(requirements[i].ItemId, totalInStorage, false, false);	
				}
			}
		}
		
		/**
		 * Completes an order for favor at the given location
		 **/
		public bool CompleteOrderWithFavor(string key) {
			// Pays favor, moves the needed items into storage, then consumes them as CompleteOrder
			// would. If consuming fails, the favor is added back and false is returned.
			bool neededCurrency = true;
			
			int favorCost = GetFavorSpeedupCostForOrder(key);
			
			AppTimedOrder order = GetTimedOrderByKey (key) as AppTimedOrder;
			
			if(order == null)
				return false;
			
			// Deduct favors
			bool spent = LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(favorCost, CurrencyType.FAVOR);
			if(!spent)
				return false;

			// Store and consume
			StoreItemsToFullfillOrder(order);
			bool consumed = ConsumeItemsForOrder(order);
			if(!consumed) {
				LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(favorCost, CurrencyType.FAVOR);
				return false;
			}

			// The change event carries both the favor cost and the order's position in _orders.
			TimedOrderCompleteOrderWithFavorChangeEventMessage ce = new TimedOrderCompleteOrderWithFavorChangeEventMessage(favorCost, GetIndexForOrder(order));
			ChangeEventController.Instance.AddChangeEvent(ce);
						
			LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(order.CoinReward, CurrencyType.COIN);

			int coinAmount = order.CoinReward;
			// Logs the coin reward with the order's required item ids.
			CoinFlowTrackUtils.LogCoinflow(true, "BoardwalkOrder", 	order.GetRequiredItemIds(), null, String.Empty, 0, coinAmount); 


			EventManager.Broadcast(new TimedOrdersetCompleteOrderEvent());

			OnOrderFulfilled();	
			return neededCurrency;
		}
		
		/**
		 * Completes an order at the given location
		 **/
		public bool CompleteOrder(string key) {
			// check for valid actions 
			if (IsExpired() || IsOnCooldown()) {
				return false;
			}

			AppTimedOrder order = GetTimedOrderByKey(key) as AppTimedOrder;
			if (order == null) {
				return false;
			}
			// Captured before consuming, so rewards and events fire only on the change from
			// unfulfilled to fulfilled; an already-fulfilled order returns true and does nothing
			// else.
			bool wasPreviouslyFulfilled = order.IsFulfilled;

			// consume items for order 
			if (!ConsumeItemsForOrder(order)) {
				return false;
			}

			if (!wasPreviouslyFulfilled && order.IsFulfilled) {
				IChangeEvent ce = new TimedOrderCompleteOrderChangeEventMessage(GetIndexForOrder(order));
				ChangeEventController.Instance.AddChangeEvent(ce);
				
				LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(order.CoinReward, CurrencyType.COIN);

				int coinAmount = order.CoinReward;
				CoinFlowTrackUtils.LogCoinflow(true, "BoardwalkOrder", 	order.GetRequiredItemIds(), null, String.Empty, 0, coinAmount); 

				EventManager.Broadcast(new TimedOrdersetCompleteOrderEvent());

				OnOrderFulfilled();
			}
			return true;
		}

		/**
		 * Apply random loot based on the loot entry 
		 **/
		Dictionary<int, int> ApplyLoot(IChangeEvent ce, out string hashString, long now) {
			// create entropy from current time 
			ce.ChangeEventMessage.time = TimeUtils.Now;
			hashString = ce.ChangeEventMessage.time.ToString();
			string lootEntryKey = TimedOrderSetModel.Instance.OrdersetEntity.LootEntryKey;
			
			// Get eligible loot drops 
			var lootDrops = new List<ILootDrop>();

			ILootManager lootManager = Registry<ILootManager>.Instance.NamedObject("ILootManager");
			lootManager.SelectLootForLootEntry(lootEntryKey, hashString, lootDrops, now);

			
			Dictionary<int, int> lootMap = new Dictionary<int, int>();
			List<IReward> rewardList = new List<IReward>();
			// Counts drops per LootDropId, so two drops with id 7 give {7: 2}; drops with no
			// reward are skipped and not counted.
			foreach (ILootDrop lootDrop in lootDrops) {
				IRewardDescriptor lootItem = lootDrop.GetReward();
				if (lootItem == null) {
					continue;
				}
				rewardList.AddRequiredRange(RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(lootItem));
				
				int dropId = lootDrop.LootDropId;
				int count = 1;
				if (lootMap.ContainsKey(dropId)) {
					count += lootMap[dropId];
				}
				lootMap[dropId] = count;
			}

			// Rewards are applied only after all of them are built, and the list is kept for
			// GetLootRewards.
			foreach (IReward reward in rewardList) {
				reward.Apply();
			}
			
			_rewardList = rewardList;
			
			
			return lootMap;
		}
		
		public bool ShouldShowBadges() {
			// Badges show only when the default board building exists and is fully built, orders
			// are loaded, and the set is neither expired nor on cooldown.
			AppTimedOrderSetBehaviour tos = AppTimedOrderSetBehaviour.GetDefaultCellBehaviour();

			return tos != null && tos.IsFullyBuilt()
				&& IsOrderSetReady()
				&& !IsExpired() && !IsOnCooldown();
		}
    }
}
