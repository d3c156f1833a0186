/*
 * Says which wrapper type each change event message becomes when it is queued. Most cell, craft
 * and storage messages share the generic CellChangeEvent wrapper, while add-cell, upgrade and the
 * two global craft queue messages get their own. Init runs once from ChangeEventFactory's static
 * constructor, so these entries exist before the first wrapper is made. A message type with no
 * entry here is queued unwrapped.
 */
using Belsavel.CellBoard;
namespace Belsavel.Core.ChangeEvents
{
	public static class ChangeEventFactoryInit
	{
		public static void Init()
		{
			// register event wrappers here
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(AddCellChangeEventMessage), typeof(Belsavel.CellBoard.AddCellChangeEvent));
			// Every wrapper listed here must have a parameterless constructor and a public
			// SetChangeEvent that accepts the message, because the factory calls both by
			// reflection.
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(FertilizeBuildingChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(MoveCellChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(SellCellChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(StoreCellChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(TapOnCellChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(UnstoreCellChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			// Upgrade messages get their own wrapper type rather than the shared one.
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(UpgradeCellChangeEventMessage), typeof(Belsavel.CellBoard.UpgradeCellChangeEvent));

			ChangeEventFactory.RegisterChangeEventWrapper(typeof(FertilizeCraftChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(HarvestCraftChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(StartCraftChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			// These global craft queue pairs are wrapped by types from the GlobalCraftQueue
			// namespace, not by cell wrappers.
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage), typeof(GlobalCraftQueue.FertilizeGlobalCraftChangeEvent));

			ChangeEventFactory.RegisterChangeEventWrapper(typeof(SellItemFromStorageChangeEventMessage), typeof(Belsavel.CellBoard.CellChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(GlobalCraftQueue.StoreGlobalCraftChangeEventMessage), typeof(GlobalCraftQueue.StoreGlobalCraftChangeEvent));
		}
	}
}
