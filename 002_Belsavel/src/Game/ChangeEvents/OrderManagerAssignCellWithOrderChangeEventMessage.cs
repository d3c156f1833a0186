namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderManagerAssignCellWithOrderChangeEventMessage")]
    public partial class OrderManagerAssignCellWithOrderChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private string _orderHash = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"orderHash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string orderHash
      {
        get { return _orderHash; }
        set { _orderHash = value; }
      }

      private ulong _cellId = default(ulong);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong cellId
      {
        get { return _cellId; }
        set { _cellId = value; }
      }

      private bool _isFirstTimeUserOrder = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isFirstTimeUserOrder", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isFirstTimeUserOrder
      {
        get { return _isFirstTimeUserOrder; }
        set { _isFirstTimeUserOrder = value; }
      }

      private global::Belsavel.Game.AppOrderMessage _orderMessage = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"orderMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.AppOrderMessage orderMessage
      {
        get { return _orderMessage; }
        set { _orderMessage = value; }
      }

      public void Initialize(global::Belsavel.Game.AppOrderMessage orderMessage, ulong cellId, bool isFirstTimeUserOrder)
      {
        _orderHash = orderMessage.baseOrder.hash;
        _cellId = cellId;
        _isFirstTimeUserOrder = isFirstTimeUserOrder;
        _orderMessage = orderMessage;
      }

    }

  }
}
