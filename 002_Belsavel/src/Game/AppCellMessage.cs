/*
 * Carries one board cell for protobuf-net: a base CellMessage at tag 1 plus nine members at tags 2
 * to 10. These are road and tap flags, order counters, the slot unlock count and contents, a
 * pricing schedule key, and two optional nested messages. The base cell is created up front, so
 * unlike the other nested members it exists on a fresh instance. BaseCell hands out that same
 * instance read-only.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppCellMessage")]
    public partial class AppCellMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.CellBoard.ICellMessage
    {
      /// <summary>
      /// Initialized to a new CellMessage rather than null, so BaseCell returns an object even when
      /// tag 1 was never read. Being non-null, it is also written on every serialization unless the
      /// setter stores null.
      /// </summary>
      private global::Belsavel.CellBoard.CellMessage __baseCell = new global::Belsavel.CellBoard.CellMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseCell", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CellBoard.CellMessage _baseCell
      {
        get { return __baseCell; }
        set { __baseCell = value; }
      }

      private bool _isConnectedToRoad = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isConnectedToRoad", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isConnectedToRoad
      {
        get { return _isConnectedToRoad; }
        set { _isConnectedToRoad = value; }
      }

      private bool _needsTap = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"needsTap", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool needsTap
      {
        get { return _needsTap; }
        set { _needsTap = value; }
      }

      /// <summary>
      /// Required, so a count of 0 still goes on the wire as the two bytes 0x20 0x00 (key 4
      /// &lt;&lt; 3, then the value).
      /// </summary>
      private int _completedOrders = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"completedOrders", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int completedOrders
      {
        get { return _completedOrders; }
        set { _completedOrders = value; }
      }

      /// <summary>
      /// Optional string: when it is null nothing is written for tag 5, and a reader keeps null.
      /// </summary>
      private string _activeOrderHash = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activeOrderHash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string activeOrderHash
      {
        get { return _activeOrderHash; }
        set { _activeOrderHash = value; }
      }

      /// <summary>
      /// Optional nested message, null by default and skipped on write while null.
      /// </summary>
      private global::Belsavel.DecorationNodes.UserDefinedNodesMessage _userDefinedNodesMessage = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"userDefinedNodesMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DecorationNodes.UserDefinedNodesMessage userDefinedNodesMessage
      {
        get { return _userDefinedNodesMessage; }
        set { _userDefinedNodesMessage = value; }
      }

      private int _unlockedSlotCount = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"unlockedSlotCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int unlockedSlotCount
      {
        get { return _unlockedSlotCount; }
        set { _unlockedSlotCount = value; }
      }

      /// <summary>
      /// Starts empty. The setter replaces the list wholesale and accepts null, after which
      /// itemsInSlots returns null. Unpacked, each entry costs a key byte (0x40) plus its varint.
      /// </summary>
      private global::System.Collections.Generic.List<int> _itemsInSlots = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"itemsInSlots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> itemsInSlots
      {
        get { return _itemsInSlots; }
        set { _itemsInSlots = value; }
      }

      /// <summary>
      /// A value of 300 is written as key 0x48 followed by the two-byte varint 0xAC 0x02.
      /// </summary>
      private int _keyForSlotPricingSchedule = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"keyForSlotPricingSchedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int keyForSlotPricingSchedule
      {
        get { return _keyForSlotPricingSchedule; }
        set { _keyForSlotPricingSchedule = value; }
      }

      /// <summary>
      /// Tag 10 still gets a one-byte key, as every tag up to 15 does. A null value skips the tag.
      /// </summary>
      private global::Belsavel.Game.UserRepairOrderSetStageMessage _userRepairOrderSetStageMessage = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"userRepairOrderSetStageMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.UserRepairOrderSetStageMessage userRepairOrderSetStageMessage
      {
        get { return _userRepairOrderSetStageMessage; }
        set { _userRepairOrderSetStageMessage = value; }
      }

      public global::Belsavel.CellBoard.CellMessage BaseCell
      {
        // Returns the stored reference, not a copy, so changes made through it show up in
        // _baseCell too.
        get { return __baseCell; }
      }

    }

  }
}
