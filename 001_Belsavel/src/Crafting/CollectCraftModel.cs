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
        /// Moves the product the harvest left on the cell into storage and clears the cell for the
        /// next craft. When storage refuses the product it stays on the cell and nothing changes.
        /// </summary>
        public virtual bool CollectCraft()
        {
            if (!CanCollectCraft())
            {
                return false;
            }

            if (!BoardStorageManager.Instance.StoreBoardItem(_cellMessage.BaseCell.secondaryItemId, 1))
            {
                return false;
            }

            OnCellCollected(CellId, _cellMessage.BaseCell.craftId);

            _cellMessage.BaseCell.secondaryItemId = 0;
            _cellMessage.BaseCell.SetIsFertilized(false);
            return true;
        }
	}
}
