/*
 * One repair order, holding its id, the item it needs, the count required and the count fulfilled,
 * all set together by the four-argument constructor.
 */
namespace Belsavel
{
  namespace Game
  {
    public partial class UserRepairOrderSetOrderMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      public UserRepairOrderSetOrderMessage() {}

      public UserRepairOrderSetOrderMessage(int orderId, int requiredItemId, int requiredCount, int fulfilledCount)
      {
        _orderId = orderId;
        _requiredItemId = requiredItemId;
        _requiredCount = requiredCount;
        _fulfilledCount = fulfilledCount;
      }

    }

  }
}
