/*
 * Describes one expansion area of a board as a protobuf-net contract. It holds an id, a placement
 * given by x, z, width and height, a group size, a cost, a favor cost and a fertilize cost,
 * maturity, a minimum level, a direction, a permit count, flags and a board version. All fifteen
 * fields are required ints, so each is written even when zero. It implements IExpansionMessage and
 * returns itself through BaseExpansion, just as CellMessage returns itself through BaseCell.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpansionMessage")]
    public partial class ExpansionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.CellBoard.IExpansionMessage
    {
      private int _expansionId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"expansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionId
      {
        get { return _expansionId; }
        set { _expansionId = value; }
      }

      /// <summary>
      /// x, z, width and height are raw ints. Nothing here checks that width or height is positive
      /// or that the area lies inside the board.
      /// </summary>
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

      private int _width = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int width
      {
        get { return _width; }
        set { _width = value; }
      }

      private int _height = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int height
      {
        get { return _height; }
        set { _height = value; }
      }

      /// <summary>
      /// groupSize is stored as sent; this class does not relate it to width or height.
      /// </summary>
      private int _groupSize = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"groupSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int groupSize
      {
        get { return _groupSize; }
        set { _groupSize = value; }
      }

      /// <summary>
      /// cost and favorCost are independent fields, and nothing here requires either to be nonzero.
      /// </summary>
      private int _cost = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cost
      {
        get { return _cost; }
        set { _cost = value; }
      }

      private int _favorCost = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCost
      {
        get { return _favorCost; }
        set { _favorCost = value; }
      }

      private int _maturity = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"maturity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maturity
      {
        get { return _maturity; }
        set { _maturity = value; }
      }

      /// <summary>
      /// A separate field from FertilizeExpansionChangeEventMessage.proratedFertilizeCost, which
      /// carries its own value rather than reading this one.
      /// </summary>
      private int _fertilizeCost = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"fertilizeCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fertilizeCost
      {
        get { return _fertilizeCost; }
        set { _fertilizeCost = value; }
      }

      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      /// <summary>
      /// direction is kept as a raw int; no enum or range is applied in this class.
      /// </summary>
      private int _direction = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int direction
      {
        get { return _direction; }
        set { _direction = value; }
      }

      private int _numPermits = default(int);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"numPermits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numPermits
      {
        get { return _numPermits; }
        set { _numPermits = value; }
      }

      private int _flags = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flags
      {
        get { return _flags; }
        set { _flags = value; }
      }

      /// <summary>
      /// boardVersion is set per expansion, and this class does not compare it with
      /// BoardMessage.boardVersion.
      /// </summary>
      private int _boardVersion = default(int);
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"boardVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int boardVersion
      {
        get { return _boardVersion; }
        set { _boardVersion = value; }
      }

      /// <summary>
      /// Returns this same instance, so nothing is copied and changes made through it affect this
      /// expansion.
      /// </summary>
      public global::Belsavel.CellBoard.ExpansionMessage BaseExpansion
      {
        get { return this; }
      }

    }

  }
}
