/*
 * Exposes repair time and cost and performs the repair, returning a bool.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetRepairViewControllerDelegate
    {
        long RepairTime { get; }
        int RepairCost { get; }

        bool RepairItem();
    }
}
