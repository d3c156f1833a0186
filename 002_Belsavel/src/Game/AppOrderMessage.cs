/*
 * Defines a protobuf-net contract that wraps a base order with an industry sub-category, a
 * difficulty and two component messages, one holding a discard flag and one holding item rewards.
 * The full constructor builds both components from plain arguments, so callers never assemble them
 * by hand. The parameterless constructor leaves every reference member null. Field tags 1 to 5
 * identify the members on the wire, so they must stay fixed for stored data to read back into the
 * right properties.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppOrderMessage")]
    public partial class AppOrderMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.OrderBoard.OrderMessage _baseOrder = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseOrder", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.OrderBoard.OrderMessage baseOrder
      {
        get { return _baseOrder; }
        set { _baseOrder = value; }
      }

      /// <summary>
      /// Required with two's-complement varint format, so it is written even when 0. A value of 300
      /// costs two bytes on the wire, while a negative value such as -1 costs ten.
      /// </summary>
      private int _industrySubCategory = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"industrySubCategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int industrySubCategory
      {
        get { return _industrySubCategory; }
        set { _industrySubCategory = value; }
      }

      private int _difficulty = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int difficulty
      {
        get { return _difficulty; }
        set { _difficulty = value; }
      }

      private global::Belsavel.OrderBoard.OrderDiscardComponentMessage _orderDiscardComponentMessage = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"orderDiscardComponentMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.OrderBoard.OrderDiscardComponentMessage orderDiscardComponentMessage
      {
        get { return _orderDiscardComponentMessage; }
        set { _orderDiscardComponentMessage = value; }
      }

      private global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage _orderItemRewardsComponentMessage = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"orderItemRewardsComponentMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage orderItemRewardsComponentMessage
      {
        get { return _orderItemRewardsComponentMessage; }
        set { _orderItemRewardsComponentMessage = value; }
      }

      /// <summary>
      /// Leaves baseOrder and both components null, so code that reads a deserialized or
      /// default-built instance must handle them being absent.
      /// </summary>
      public AppOrderMessage() {}

      public AppOrderMessage(global::Belsavel.OrderBoard.OrderMessage baseOrder, int industrySubCategory, int difficulty, bool previousOrderWasDiscarded, global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> itemRewards)
      {
        _baseOrder = baseOrder;
        _industrySubCategory = industrySubCategory;
        _difficulty = difficulty;
        // Both components are always created here, so an instance built by this constructor never
        // has either of them null.
        _orderDiscardComponentMessage = new global::Belsavel.OrderBoard.OrderDiscardComponentMessage();
        _orderDiscardComponentMessage.previousOrderWasDiscarded = previousOrderWasDiscarded;
        _orderItemRewardsComponentMessage = new global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage();
        // ToArray copies the list, so later edits to the caller's list do not reach the message; a
        // null itemRewards throws at this call.
        _orderItemRewardsComponentMessage.itemRewards = itemRewards.ToArray();
      }

    }

  }
}
