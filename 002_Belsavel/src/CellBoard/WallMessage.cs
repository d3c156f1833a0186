/*
 * Places one wall piece with four required ints (item id, x and z position, and a rotation) plus
 * an optional nested WallDecorationMessage. WallFeatureMessage collects these pieces in a list.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WallMessage")]
    public partial class WallMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _x = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int x
      {
        get { return _x; }
        set { _x = value; }
      }

      private int _z = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int z
      {
        get { return _z; }
        set { _z = value; }
      }

      /// <summary>
      /// Stored as a raw int with no range check here, so any value the caller sets is sent as it
      /// is.
      /// </summary>
      private int _rotation = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rotation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rotation
      {
        get { return _rotation; }
        set { _rotation = value; }
      }

      /// <summary>
      /// Null by default and not required, so a wall without a decoration writes no field 5 and
      /// reads back as null. Readers must null-check it before use.
      /// </summary>
      private global::Belsavel.CellBoard.WallDecorationMessage _decoration = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"decoration", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CellBoard.WallDecorationMessage decoration
      {
        get { return _decoration; }
        set { _decoration = value; }
      }

    }

  }
}
