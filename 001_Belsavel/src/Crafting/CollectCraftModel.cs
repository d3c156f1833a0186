namespace Belsavel.Crafting
{
    using Belsavel.CellBoard;
	using Belsavel.Core.API;
	using Belsavel.Core;

	public partial class CollectCraftModel : ICollectCraftModel
	{
		/// <summary>
		/// Static hook that starts as an empty lambda so it can be invoked without a null check.
		/// </summary>
		public delegate void CellCollectCallback(ulong cellId, int craftId);	
		public static CellCollectCallback OnCellCollected = (cellId, craftId) => {};

        private ICellMessage _cellMessage;
        protected ICraftMessage _craftMessage;

        public CollectCraftModel(ulong cellId)
        {
            // The cell message is looked up once; CellId reads it later, so a cell missing from
            // the board only fails when CellId is read.
            _cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
        }

        protected ulong CellId
        {
            get
            {
                return _cellMessage.BaseCell.cellId;
            }
        }

        /// <summary>
        /// Always allows collection here; virtual so derived models can add conditions.
        /// </summary>
        public virtual bool CanCollectCraft()
        {
            return true;
        }

        /// <summary>
        /// Moves the product the harvest left on the cell into storage. Nothing is collected when
        /// the cell holds no product or storage refuses it.
        /// </summary>
        public virtual bool CollectCraft()
        {
            int productItemId = _cellMessage.BaseCell.secondaryItemId;
            if (!CanCollectCraft() || productItemId <= 0 || !BoardStorageManager.Instance.StoreBoardItem(productItemId))
            {
                return false;
            }

            _cellMessage.BaseCell.secondaryItemId = 0;
            return true;
        }
	}
}
