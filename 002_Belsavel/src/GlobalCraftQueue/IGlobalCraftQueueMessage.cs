/*
 * Gives access to the underlying craft queue message and to its slot unlock favor cost.
 */
namespace Belsavel.GlobalCraftQueue
{
    public interface IGlobalCraftQueueMessage
    {
        GlobalCraftQueueMessage BaseGlobalCraftQueue { get; }
        int UnlockSlotFavorCost(int currentNumSlots);
    }
}
