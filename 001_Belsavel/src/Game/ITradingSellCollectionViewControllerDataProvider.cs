/*
 * Exposes max and unlocked slot counts and the unlock price, and returns each slot's sale item and
 * mode by index.
 */
using Belsavel.Game.Trade;

namespace Belsavel.Game
{
    public interface ITradingSellCollectionViewControllerDataProvider
    {
        int MaxSlots {get;}
        int UnlockedSlots {get;}
        int SlotUnlockPrice { get; }
        ISaleItem GetSaleItem(int index);
        TradingSellCellView.SlotMode GetSlotMode(int index);
    }
}
