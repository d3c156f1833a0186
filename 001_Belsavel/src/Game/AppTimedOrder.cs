using System;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// One order of the timed order set: the items it asks for, each with how many are already
    /// delivered, and the coins it pays. The requirements write their delivered counts into the
    /// order's message. The key tells the orders of the current set apart.
    /// </summary>
    public class AppTimedOrder : IAppTimedOrder
    {
        private List<ItemRequirement> _requirements = new List<ItemRequirement>();
        private AppTimedOrderMessage _message;

        public AppTimedOrder(AppTimedOrderMessage message)
        {
            _message = message;
            Key = Guid.NewGuid().ToString();

            if (message.itemRequirementComponentMessage != null && message.itemRequirementComponentMessage.requirements != null)
            {
                foreach (ItemRequirementMessage requirement in message.itemRequirementComponentMessage.requirements)
                {
                    _requirements.Add(new ItemRequirement(requirement));
                }
            }
        }

        public string Key { get; private set; }

        public int CoinReward
        {
            get { return _message.coinReward; }
        }

        public bool IsFulfilled
        {
            get { return _requirements.TrueForAll(requirement => requirement.IsFulfilled()); }
        }

        /// <summary>
        /// An order not yet fulfilled whose missing items are all in storage.
        /// </summary>
        public bool IsReadyToDeliver
        {
            get
            {
                if (IsFulfilled)
                {
                    return false;
                }

                return _requirements.TrueForAll(requirement => requirement.IsFulfilled()
                    || BoardStorageManager.Instance.HasItem(requirement.ItemId, requirement.GetRequiredCount() - requirement.GetFulfilledCount()));
            }
        }

        public List<ItemRequirement> GetRequirements()
        {
            return _requirements;
        }

        /// <summary>
        /// The first requirement still missing items, else the first one; null for an order that
        /// asks for nothing.
        /// </summary>
        public ItemRequirement GetAnyRequirement()
        {
            ItemRequirement missing = _requirements.Find(requirement => !requirement.IsFulfilled());
            if (missing != null)
            {
                return missing;
            }
            return _requirements.Count > 0 ? _requirements[0] : null;
        }

        public List<int> GetRequiredItemIds()
        {
            return _requirements.ConvertAll(requirement => requirement.ItemId);
        }
    }
}
