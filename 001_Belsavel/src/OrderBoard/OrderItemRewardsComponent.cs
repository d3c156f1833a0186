/*
 * Keeps a typed copy of an order's rewards, wrapping each entry of the message's itemRewards array
 * in a new ItemQuantity.
 */
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public class OrderItemRewardsComponent : OrderComponent<OrderItemRewardsComponentMessage>
    {
        private ItemQuantity[] _itemRewards = null;

        public ItemQuantity[] ItemRewards
        {
            get
            {
                return _itemRewards;
            }
        }

        /// <summary>
        /// Rebuilt in full on every set, so ItemRewards is null until a data source has been set
        /// and afterwards has the same length as the message's array.
        /// </summary>
        protected override void SetDataSource(OrderItemRewardsComponentMessage dataSource)
        {
            base.SetDataSource(dataSource);

            var numRewards = DataSource.itemRewards.Length;
            _itemRewards = new ItemQuantity[numRewards];
            for (var i = 0; i < numRewards; ++i)
            {
                var itemQuantity = new ItemQuantity(DataSource.itemRewards[i]);
                _itemRewards[i] = itemQuantity;
            }
        }
    }
}
