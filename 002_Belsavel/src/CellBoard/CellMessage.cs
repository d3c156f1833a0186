/*
 * Holds one board cell as a protobuf-net contract, keyed by a ulong cellId. It records the item
 * placed on the cell, its position and rotation, flags, a start time, a craft id, a second item id
 * and a limited-time space id. It implements ICellMessage, the value type of BoardMessage's
 * cell-id dictionary, and exposes itself through BaseCell together with ServerX and ServerZ, which
 * return x and z unchanged. Every field is required, so all ten are written even when zero.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    /// <summary>
    /// One cell on the board. Field numbers follow the order in which the cell code reads the
    /// fields: 1 cellId, 2 itemId, 3 x, 4 z, 5 rotation, 6 flags, 7 startTime, 8 craftId, 9
    /// secondaryItemId, 10 limitedTimeSpaceId. x and z are server coordinates.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CellMessage")]
    public partial class CellMessage : ICellMessage
    {
      /// <summary>
      /// The ulong type matches the key type of BoardMessage's cell-id dictionary, so this value
      /// can be used directly to look a cell up there.
      /// </summary>
      private ulong _cellId = default(ulong);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong cellId
      {
        get { return _cellId; }
        set { _cellId = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _x = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int x
      {
        get { return _x; }
        set { _x = value; }
      }

      private int _z = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int z
      {
        get { return _z; }
        set { _z = value; }
      }

      /// <summary>
      /// rotation is stored as sent; this class does not limit it to any range.
      /// </summary>
      private int _rotation = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"rotation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rotation
      {
        get { return _rotation; }
        set { _rotation = value; }
      }

      /// <summary>
      /// flags is a raw bit set. Zero is a valid value and is still written because the field is
      /// required.
      /// </summary>
      private int _flags = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flags
      {
        get { return _flags; }
        set { _flags = value; }
      }

      /// <summary>
      /// startTime is a long written as a varint. This class neither interprets it nor compares it
      /// with any clock.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private int _craftId = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"craftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int craftId
      {
        get { return _craftId; }
        set { _craftId = value; }
      }

      /// <summary>
      /// secondaryItemId and limitedTimeSpaceId default to 0 like every other field, so a reader
      /// sees zero when they were never set.
      /// </summary>
      private int _secondaryItemId = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"secondaryItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int secondaryItemId
      {
        get { return _secondaryItemId; }
        set { _secondaryItemId = value; }
      }

      private int _limitedTimeSpaceId = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"limitedTimeSpaceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int limitedTimeSpaceId
      {
        get { return _limitedTimeSpaceId; }
        set { _limitedTimeSpaceId = value; }
      }

      /// <summary>
      /// A plain cell is its own base cell; wrappers such as AppCellMessage return the one they hold.
      /// </summary>
      public CellMessage BaseCell
      {
        get { return this; }
      }

      /// <summary>
      /// ServerX and ServerZ return the stored fields directly; any translation to other
      /// coordinates happens outside this class.
      /// </summary>
      public int ServerX
      {
        get { return x; }
      }

      public int ServerZ
      {
        get { return z; }
      }

    }

  }
}
