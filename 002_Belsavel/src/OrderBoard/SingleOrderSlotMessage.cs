/*
 * One slot on the order board: a required int id, its requirement entries, an optional reward, and
 * required long readyTime and startTime, with a name between them at tag 5. It reuses
 * SingleOrderItemRequirementMessage for its requirements and SingleOrderRewardMessage for its
 * reward, as tickets do.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SingleOrderSlotMessage")]
    public partial class SingleOrderSlotMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// Named ticketInfos but typed as item requirements; null or empty writes nothing, and a
      /// reader then gets null.
      /// </summary>
      private global::Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] _ticketInfos = null;
      [global::ProtoBuf.ProtoMember(2, Name=@"ticketInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] ticketInfos
      {
        get { return _ticketInfos; }
        set { _ticketInfos = value; }
      }

      /// <summary>
      /// Optional sub-message that starts null, so a slot can be sent with no reward at all;
      /// readers must test for null.
      /// </summary>
      private global::Belsavel.OrderBoard.SingleOrderRewardMessage _rewards = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.OrderBoard.SingleOrderRewardMessage rewards
      {
        get { return _rewards; }
        set { _rewards = value; }
      }

      /// <summary>
      /// Required long varint; this class does not tie it to startTime or to any duration.
      /// </summary>
      private long _readyTime = default(long);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"readyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long readyTime
      {
        get { return _readyTime; }
        set { _readyTime = value; }
      }

      private string _name = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      /// <summary>
      /// Tagged 6 after name, so its position in the class does not follow its tag order relative
      /// to readyTime; the tag, not the order, decides the wire layout.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

    }

  }
}
