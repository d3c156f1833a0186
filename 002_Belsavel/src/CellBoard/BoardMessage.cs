/*
 * Describes a player's board as received over protobuf: its origin x and z, its size, a version
 * number, the cells, per-user expansions and items, citizens, ground and wall data, and the ids of
 * purchased items. Lists start empty, while the citizens array and the nested messages start null,
 * and nested messages are written only when non-null. A cell-id lookup dictionary sits beside the
 * serialized fields but is not one of them. The read-only ServerX, ServerZ, ServerWidth and
 * ServerHeight return the received position and size, under names that match CellMessage's ServerX
 * and ServerZ.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoardMessage")]
    public partial class BoardMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// x, z, width and height are required ints, so a board at origin zero still writes all four
      /// values.
      /// </summary>
      private int _x = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int x
      {
        get { return _x; }
        set { _x = value; }
      }

      private int _z = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int z
      {
        get { return _z; }
        set { _z = value; }
      }

      private int _width = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int width
      {
        get { return _width; }
        set { _width = value; }
      }

      private int _height = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int height
      {
        get { return _height; }
        set { _height = value; }
      }

      /// <summary>
      /// boardVersion is also carried on each ExpansionMessage, but nothing in this class compares
      /// the two.
      /// </summary>
      private int _boardVersion = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"boardVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int boardVersion
      {
        get { return _boardVersion; }
        set { _boardVersion = value; }
      }

      /// <summary>
      /// Declared as a list of object, so each entry must be cast by the reader. It starts empty
      /// rather than null.
      /// </summary>
      private global::System.Collections.Generic.List<object> _cells = new global::System.Collections.Generic.List<object>();
      [global::ProtoBuf.ProtoMember(6, Name=@"cells", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<object> cells
      {
        get { return _cells; }
        set { _cells = value; }
      }

      /// <summary>
      /// userExpansions, userItems, ground and walls are optional nested messages that stay null
      /// when absent from the data.
      /// </summary>
      private global::Belsavel.CellBoard.UserExpansionDictionaryMessage _userExpansions = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"userExpansions", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CellBoard.UserExpansionDictionaryMessage userExpansions
      {
        get { return _userExpansions; }
        set { _userExpansions = value; }
      }

      private global::Belsavel.CellBoard.UserItemDictionaryMessage _userItems = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"userItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CellBoard.UserItemDictionaryMessage userItems
      {
        get { return _userItems; }
        set { _userItems = value; }
      }

      /// <summary>
      /// Unlike the lists, this array starts null, so code must check it before iterating, even on
      /// a freshly built board.
      /// </summary>
      private global::Belsavel.CellBoard.CitizenMessage[] _citizens = null;
      [global::ProtoBuf.ProtoMember(9, Name=@"citizens", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CellBoard.CitizenMessage[] citizens
      {
        get { return _citizens; }
        set { _citizens = value; }
      }

      private global::Belsavel.CellBoard.GroundMessage _ground = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ground", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CellBoard.GroundMessage ground
      {
        get { return _ground; }
        set { _ground = value; }
      }

      private global::Belsavel.CellBoard.WallFeatureMessage _walls = null;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"walls", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CellBoard.WallFeatureMessage walls
      {
        get { return _walls; }
        set { _walls = value; }
      }

      /// <summary>
      /// Empty by default. The ids are written one per field-12 entry, in list order.
      /// </summary>
      private global::System.Collections.Generic.List<int> _userPurchasedItems = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(12, Name=@"userPurchasedItems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> userPurchasedItems
      {
        get { return _userPurchasedItems; }
        set { _userPurchasedItems = value; }
      }

      /// <summary>
      /// A public field with no ProtoMember attribute, so it is not part of the encoded board. It
      /// starts empty on every new instance and keys ICellMessage objects by their ulong cell id.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<ulong, global::Belsavel.CellBoard.ICellMessage> _cellIdToCellDict = new global::System.Collections.Generic.Dictionary<ulong, global::Belsavel.CellBoard.ICellMessage>();

      /// <summary>
      /// Returns x unchanged; no coordinate conversion happens in these four properties.
      /// </summary>
      public int ServerX
      {
        get { return x; }
      }

      public int ServerZ
      {
        get { return z; }
      }

      public int ServerWidth
      {
        get { return width; }
      }

      public int ServerHeight
      {
        get { return height; }
      }

    }

  }
}
