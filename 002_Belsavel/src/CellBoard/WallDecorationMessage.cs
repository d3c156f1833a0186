/*
 * Describes one decoration on a wall: an item id, an int height index and a long start time, all
 * required. WallMessage holds at most one of these in its optional field 5.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WallDecorationMessage")]
    public partial class WallDecorationMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _heightIndex = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"heightIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int heightIndex
      {
        get { return _heightIndex; }
        set { _heightIndex = value; }
      }

      /// <summary>
      /// A long field under TwosComplement is written as a varint, so 0 takes one byte while large
      /// values take more.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

    }

  }
}
