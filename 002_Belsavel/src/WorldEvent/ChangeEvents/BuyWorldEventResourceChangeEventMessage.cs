/*
 * Protobuf-net contract for a change event recording a purchase of world event resources. It holds
 * the event id, the items bought as one ItemQuantityMessage, a threshold, a favor cost and an
 * isBuyThreshold flag. The convenience constructor fills these from plain values. The empty
 * constructor serves protobuf-net, which builds instances through a parameterless constructor
 * before reading fields into them.
 */
namespace Belsavel
{
  namespace WorldEvent.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyWorldEventResourceChangeEventMessage")]
    public partial class BuyWorldEventResourceChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Needed because declaring the six-argument constructor removes the implicit parameterless
      /// one.
      /// </summary>
      public BuyWorldEventResourceChangeEventMessage()
      {
      }

      public BuyWorldEventResourceChangeEventMessage(int worldEventId, int itemId, int quantity, int threshold, int favorCost, bool isBuyThreshold)
      {
        this.worldEventId = worldEventId;
        // itemId and quantity are not kept as separate fields; they live only inside this nested
        // message, so later reads go through itemQuantity.
        this.itemQuantity = new global::Belsavel.Items.ItemQuantityMessage(itemId, quantity);
        this.threshold = threshold;
        this.favorCost = favorCost;
        this.isBuyThreshold = isBuyThreshold;
      }

      /// <summary>
      /// Neither constructor touches this field, so it stays a new, empty ChangeEventMessage until
      /// it is assigned or filled.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _worldEventId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"worldEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int worldEventId
      {
        get { return _worldEventId; }
        set { _worldEventId = value; }
      }

      /// <summary>
      /// This is null only when the object was built through the empty constructor and the field
      /// was never assigned; the six-argument constructor always sets it.
      /// </summary>
      private global::Belsavel.Items.ItemQuantityMessage _itemQuantity = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemQuantity", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemQuantityMessage itemQuantity
      {
        get { return _itemQuantity; }
        set { _itemQuantity = value; }
      }

      private int _threshold = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"threshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int threshold
      {
        get { return _threshold; }
        set { _threshold = value; }
      }

      private int _favorCost = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCost
      {
        get { return _favorCost; }
        set { _favorCost = value; }
      }

      private bool _isBuyThreshold = default(bool);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isBuyThreshold", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isBuyThreshold
      {
        get { return _isBuyThreshold; }
        set { _isBuyThreshold = value; }
      }

    }

  }
}
