namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderManagerFertilizeCooldownOnOrderChangeEventMessage")]
    public partial class OrderManagerFertilizeCooldownOnOrderChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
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

      private int _clientFavorCost = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"clientFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int clientFavorCost
      {
        get { return _clientFavorCost; }
        set { _clientFavorCost = value; }
      }

      /// <summary>
      /// The time is the event's own, the moment the cooldown was cut short.
      /// </summary>
      public void Initialize(string orderHash, long time, int clientFavorCost)
      {
        _orderHash = orderHash;
        _ChangeEventMessage.time = time;
        _clientFavorCost = clientFavorCost;
      }

    }

  }
}
