/*
 * One stage of a repair order set, holding its UserRepairOrderSetOrderMessage list and a
 * completion flag that the constructor takes as given instead of computing it from the orders.
 */
namespace Belsavel
{
  namespace Game
  {
    public partial class UserRepairOrderSetStageMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      public UserRepairOrderSetStageMessage() {}

      public UserRepairOrderSetStageMessage(int orderSetId, int stageId, global::System.Collections.Generic.List<UserRepairOrderSetOrderMessage> orderMessages, bool isComplete)
      {
        _orderSetId = orderSetId;
        _stageId = stageId;
        _orderMessages = orderMessages;
        _isComplete = isComplete;
      }

    }

  }
}
