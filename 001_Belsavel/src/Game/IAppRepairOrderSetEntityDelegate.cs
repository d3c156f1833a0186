/*
 * Gatekeeper and handler for repair order set actions: each step, from starting a set through
 * delivering orders, starting and completing stages and buying repeatable items to completing the
 * set, has a Can check paired with an On handler. Order delivery and stage completion each also
 * have a favor-paid variant with its own pair.
 */
namespace Belsavel.Game
{
    public interface IAppRepairOrderSetEntityDelegate
    {
        bool CanStartOrderSet(CellRepairOrderSetEntity orderSetEntity);
        void OnStartOrderSet(CellRepairOrderSetEntity orderSetEntity);

        bool CanDeliverOrder(CellRepairOrderSetOrderEntity orderEntity);
        void OnDeliverOrder(CellRepairOrderSetOrderEntity orderEntity);

        bool CanDeliverOrderWithFavor(CellRepairOrderSetOrderEntity orderEntity);
        void OnDeliverOrderWithFavor(CellRepairOrderSetOrderEntity orderEntity);

        bool CanStartStage(CellRepairOrderSetStageEntity stageEntity);
        void OnStartStage(CellRepairOrderSetStageEntity stageEntity);

        bool CanCompleteStage(CellRepairOrderSetStageEntity stageEntity);
        void OnCompleteStage(CellRepairOrderSetStageEntity stageEntity);

        bool CanCompleteStageWithFavor(CellRepairOrderSetStageEntity stageEntity);
        void OnCompleteStageWithFavor(CellRepairOrderSetStageEntity stageEntity);

        /// <summary>
        /// The quantity is passed to both the check and the handler, so each sees the same purchase
        /// size.
        /// </summary>
        bool CanBuyRepeatableItem(CellRepairOrderSetStageEntity stageEntity, int quantity);
        void OnBuyRepeatableItem(CellRepairOrderSetStageEntity stageEntity, int quantity);

        bool CanCompleteOrderSet(CellRepairOrderSetEntity orderSetEntity);
        void OnCompleteOrderSet(CellRepairOrderSetEntity orderSetEntity);

        /// <summary>
        /// Initialize takes no entity, so it sets up the delegate as a whole rather than one order
        /// set.
        /// </summary>
        void Initialize();
    }
}
