/*
 * Wraps an AppOrderMessage as an order entity that the order board reads for requirements, rewards
 * and timing. LoadComponents attaches a discard component and an item rewards component, and the
 * IContainer implementations expose the matching sub-messages of the data source. Cash, experience
 * and favor are taken from reward items flagged as loot of that kind, while the other
 * reward-descriptor members return fixed values, so the order itself can serve as the descriptor
 * when Rewards is built. Deliverability, cooldown, speed-up cost and loot are looked up by Hash in
 * the shared board helper and order manager, and requirement lists and strings are built lazily
 * from BaseOrder and then cached.
 */
using System.Collections.Generic;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.OrderBoard;
using Belsavel.Items;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Crafting;
using Belsavel.GlobalCraftQueue;
using Belsavel.Rewards;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class AppOrder : S8Entity<AppOrderMessage>, IOrder,
							IContainer<OrderDiscardComponentMessage>,
							IContainer<OrderItemRewardsComponentMessage>,
							IRewardDescriptor
	{
		public AppOrder(AppOrderMessage orderMessage) : base(orderMessage)
		{
		}

		OrderDiscardComponentMessage IContainer<OrderDiscardComponentMessage>.GetContainedObject()
		{
			return _dataSource.orderDiscardComponentMessage;
		}

		OrderItemRewardsComponentMessage IContainer<OrderItemRewardsComponentMessage>.GetContainedObject()
		{
			return _dataSource.orderItemRewardsComponentMessage;
		}
		
		public OrderMessage BaseOrder
		{
			get
			{
				return _dataSource.baseOrder;
			}
		}
		
		public ItemQuantity[] ItemRewards
		{
			get
			{
				// A null array from the rewards component becomes an empty one, so the loops in
				// Cash, Experience, FavorPoints and Rewards run zero times instead of failing.
				ItemQuantity[] itemRewards = GetComponent<OrderItemRewardsComponent>().ItemRewards;
				if (itemRewards == null)
				{
					itemRewards = new ItemQuantity[0];
				}
				return itemRewards;
			}
		}
		
		public AppOrderMessage AppOrderMessage
		{
			get
			{
				return _dataSource;
			}
		}
		
		/// <summary>
		/// Returns the quantity of the first reward whose item is flagged as loot cash, and later
		/// cash entries are ignored: rewards {cash item, 50} then {cash item, 20} give 50, and no
		/// cash item gives 0.
		/// </summary>
		public int Cash
		{
			get
			{
				for (int i = 0; i < ItemRewards.Length; i++)
				{
					ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(ItemRewards[i].ItemId);
					if (item.IsLootCash)
					{
						return ItemRewards[i].Quantity;
					}
				}
				return 0;
			}
		}
		
		/// <summary>
		/// Cash2 and the members from Food to Name return fixed values, and CurrencyReward is a
		/// null-object instance rather than null. A reward factory given this order as its
		/// descriptor therefore gets non-default values only from Cash, Experience and FavorPoints.
		/// </summary>
		public int Cash2 { get { return 0; } }
		
		public ICurrencyReward CurrencyReward
		{
			get
			{
				return NullCurrencyReward.Instance;
			}
		}
		
		/// <summary>
		/// Uses the same first-match scan as Cash, keyed on the loot-experience flag.
		/// </summary>
		public int Experience
		{
			get
			{
				for (int i = 0; i < ItemRewards.Length; i++)
				{
					ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(ItemRewards[i].ItemId);
					if (item.IsLootExp)
					{
						return ItemRewards[i].Quantity;
					}
				}
				return 0;
			}
		}
		
		/// <summary>
		/// Uses the same first-match scan as Cash, keyed on the loot-favor flag.
		/// </summary>
		public int FavorPoints
		{
			get
			{
				for (int i = 0; i < ItemRewards.Length; i++)
				{
					ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(ItemRewards[i].ItemId);
					if (item.IsLootFavor)
					{
						return ItemRewards[i].Quantity;
					}
				}
				return 0;
			}
		}

		public int Food { get { return 0; } }
		public int Stars { get { return 0; } }
		public int Energy { get { return 0; } }
		public int ItemId { get { return 0; } }
		public int ItemQuantity { get { return 0; } }
		public bool CheckStorageCapacity { get { return true; } }
		public bool ApplyItemReward { get { return true; } }
		public int UnlockItemId { get { return 0; } }
		public int UnlockCraftId { get { return 0; } }
		public int UnlockExpansionId { get { return 0; } }
		public string Name { get { return string.Empty; } }

		public int IndustrySubCategory
		{
			get
			{
				return _dataSource.industrySubCategory;
			}
		}
		
		public int Difficulty
		{
			get
			{
				return _dataSource.difficulty;
			}
		}
		
		public string Hash
		{
			get
			{
				return BaseOrder.hash;
			}
		}
		
		public long ReadyTime
		{
			get
			{
				// Adds the order's assigned time and its cooldown length, both from BaseOrder:
				// assigned at 1000 with a cooldown of 300 gives 1300, in whatever unit
				// assignedTime uses.
				return BaseOrder.assignedTime + BaseOrder.cooldownDurationSeconds;
			}
		}

		public int GetSpeedUpCost(long? time)
		{
			// Passes the optional time straight to the order manager, which prices the speed-up
			// for this order's Hash.
			return S8SystemManager<AppOrderManager>.Instance.GetFavorCostToSpeedUpOrder(Hash, time);
		}
		
		/// <summary>
		/// CanDeliver, CanDeliverPartialOrder, Cooldown and LootRewards store nothing here, and
		/// each call asks the shared board helper by Hash.
		/// </summary>
		public bool CanDeliver()
		{
			return Singleton<AppOrderBoardHelper>.Instance.CanDeliverOrder(Hash);
		}

		public bool CanDeliverPartialOrder()
		{
			return Singleton<AppOrderBoardHelper>.Instance.CanDeliverPartialOrder(Hash);
		}
		
		public long Cooldown
		{
			get
			{
				return Singleton<AppOrderBoardHelper>.Instance.GetCooldownForOrder(Hash);
			}
		}

		/// <summary>
		/// Built on the first read of Rewards and then returned as the same list instance.
		/// </summary>
		private List<IReward> _rewards;

		public List<IReward> Rewards
		{
			get
			{
				if (_rewards == null)
				{
					// Starts with the rewards the factory makes from this order as a descriptor,
					// which reports cash, experience and favor through the getters above.
					_rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(this);
					for (int i = 0; i < ItemRewards.Length; i++)
					{
						ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(ItemRewards[i].ItemId);
						// Loot cash, experience and favor items are skipped because this order's
						// own descriptor already reports their quantities. Every other item gets
						// its own descriptor carrying its id and quantity, and the rewards made
						// from it are appended.
						if (item.IsLootCash || item.IsLootExp || item.IsLootFavor)
						{
							continue;
						}
						
						ItemQuantity itemReward = ItemRewards[i];
						IRewardDescriptor descriptor = new RewardDescriptor { ItemId = itemReward.ItemId, ItemQuantity = itemReward.Quantity };
						List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(descriptor);
						_rewards.AddRange(rewards);
					}
				}
				return _rewards;
			}
		}

		public List<IReward> LootRewards
		{
			get
			{
				return Singleton<AppOrderBoardHelper>.Instance.GetLootRewards(Hash);
			}
		}
		
		private List<AppOrderRequiredItem> _itemRequirements;

		public List<AppOrderRequiredItem> ItemRequirements
		{
			get
			{
				// Each BaseOrder requirement is wrapped once and the same instances are returned
				// on every read, which is what lets the display override set in
				// FulfillForDisplayOnly persist.
				if (_itemRequirements == null)
				{
					_itemRequirements = new List<AppOrderRequiredItem>();
					for (int i = 0; i < BaseOrder.ItemRequirements.Length; i++)
					{
						AppOrderRequiredItem itemRequirement = new AppOrderRequiredItem(BaseOrder.ItemRequirements[i]);
						_itemRequirements.Add(itemRequirement);
					}
				}

				return _itemRequirements;
			}
		}
		
		private string _itemRequiementsString;

		public string ItemRequirementsString
		{
			get
			{
				// Ids joined with commas, then a semicolon, then counts in the same order:
				// requirements (12 x3) and (40 x1) give "12,40;3,1".
				if (_itemRequiementsString == null)
				{
					var itemIds = new List<int>();
					var itemCounts = new List<int>();
					for (int i = 0; i < BaseOrder.ItemRequirements.Length; i++)
					{
						itemIds.Add(BaseOrder.ItemRequirements[i].itemId);
						itemCounts.Add(BaseOrder.ItemRequirements[i].quantity);
					}

					string itemIdsString = itemIds.Join(",");
					string itemCountsString = itemCounts.Join(",");
					_itemRequiementsString = itemIdsString + ";" + itemCountsString;
				}
				return _itemRequiementsString;
			}
		}
		
		/// <summary>
		/// Marks every cached requirement as fully met for display only: FulfilledCount then
		/// returns RequiredCount instead of the storage-based number, and storage itself is
		/// untouched.
		/// </summary>
		public void FulfillForDisplayOnly()
		{
			for (int i = 0; i < ItemRequirements.Count; ++i)
			{
				ItemRequirements[i].UseDisplayFulfilledCount = true;
				ItemRequirements[i].DisplayFulfilledCount = ItemRequirements[i].RequiredCount;
			}
		}

		/// <summary>
		/// ItemRewards and PreviousOrderWasDiscarded fetch these components with GetComponent, so
		/// they depend on both being added here.
		/// </summary>
		protected override void LoadComponents()
		{
			AddComponent(new OrderDiscardComponent());
			AddComponent(new OrderItemRewardsComponent());
		}

		public bool PreviousOrderWasDiscarded
		{
			get
			{
				return GetComponent<OrderDiscardComponent>().PreviousOrderWasDiscarded;
			}
			set
			{
				GetComponent<OrderDiscardComponent>().PreviousOrderWasDiscarded = value;
			}
		}

		/// <summary>
		/// Empty means not yet built, and GetRequirementsHashes fills both on first use.
		/// </summary>
		private string _cachedRequiredItemsHash = string.Empty;
		private string _cachedRequiredItemCountsHash = string.Empty;

		public void GetRequirementsHashes(out string requiredItemsHash, out string requiredItemCountsHash)
		{
			// Rebuilds while either cache is empty. With no requirements nothing is appended, so
			// both stay empty and the check runs again on each call.
			if(string.IsNullOrEmpty(_cachedRequiredItemsHash) || string.IsNullOrEmpty(_cachedRequiredItemCountsHash))
			{
				for(int i = 0; i < BaseOrder.ItemRequirements.Length; i++)
				{
					string itemId = BaseOrder.ItemRequirements[i].itemId.ToString();
					// For requirements (12 x3) and (40 x1) this yields "12.40." and "12:3.40:1.",
					// with each entry ending in a dot.
					_cachedRequiredItemsHash += itemId + '.';
					_cachedRequiredItemCountsHash += itemId + ':' + BaseOrder.ItemRequirements[i].quantity + '.';
				}
			}
			requiredItemsHash = _cachedRequiredItemsHash;
			requiredItemCountsHash = _cachedRequiredItemCountsHash;
		}
	}
}
