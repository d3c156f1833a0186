namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderManagerCompleteOrderChangeEventMessage")]
    public partial class OrderManagerCompleteOrderChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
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

      private string _nextOrderHash = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextOrderHash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string nextOrderHash
      {
        get { return _nextOrderHash; }
        set { _nextOrderHash = value; }
      }

      private bool _shouldDiscard = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"shouldDiscard", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool shouldDiscard
      {
        get { return _shouldDiscard; }
        set { _shouldDiscard = value; }
      }

      private ulong _cellId = default(ulong);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong cellId
      {
        get { return _cellId; }
        set { _cellId = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _lootDropIds = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lootDropIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage lootDropIds
      {
        get { return _lootDropIds; }
        set { _lootDropIds = value; }
      }

      private bool _isFirstTimeUserOrder = default(bool);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isFirstTimeUserOrder", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isFirstTimeUserOrder
      {
        get { return _isFirstTimeUserOrder; }
        set { _isFirstTimeUserOrder = value; }
      }

      private bool _shouldBuyMissingItems = default(bool);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"shouldBuyMissingItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool shouldBuyMissingItems
      {
        get { return _shouldBuyMissingItems; }
        set { _shouldBuyMissingItems = value; }
      }

      private int _missingItemsClientFavorCost = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"missingItemsClientFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int missingItemsClientFavorCost
      {
        get { return _missingItemsClientFavorCost; }
        set { _missingItemsClientFavorCost = value; }
      }

      private global::Belsavel.Game.AppOrderMessage _nextOrderMessage = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nextOrderMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.AppOrderMessage nextOrderMessage
      {
        get { return _nextOrderMessage; }
        set { _nextOrderMessage = value; }
      }

      /// <summary>
      /// The order's event as an event on its cell.
      /// </summary>
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage
      {
        get
        {
          var cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage();
          cellChangeEventMessage.ChangeEventMessage = _ChangeEventMessage;
          cellChangeEventMessage.cellId = _cellId;
          return cellChangeEventMessage;
        }
      }

      /// <summary>
      /// A null next order, as after a discard with nothing to assign, leaves the next order's
      /// hash and message unset.
      /// </summary>
      public void Initialize(string orderHash, global::Belsavel.Game.AppOrderMessage nextOrderMessage, bool shouldDiscard, ulong cellId, global::System.Collections.Generic.Dictionary<int, int> lootDropIds, bool isFirstTimeUserOrder, bool shouldBuyMissingItems, int missingItemsClientFavorCost)
      {
        _orderHash = orderHash;
        _nextOrderHash = nextOrderMessage == null ? null : nextOrderMessage.baseOrder.hash;
        _shouldDiscard = shouldDiscard;
        _cellId = cellId;
        _lootDropIds = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage(lootDropIds);
        _isFirstTimeUserOrder = isFirstTimeUserOrder;
        _shouldBuyMissingItems = shouldBuyMissingItems;
        _missingItemsClientFavorCost = missingItemsClientFavorCost;
        _nextOrderMessage = nextOrderMessage;
      }

    }

  }
}
