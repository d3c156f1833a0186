namespace Belsavel
{
  namespace Core
  {
    /// <summary>
    /// NONE to SOUTH are the values the wire carries; the other names are the ones the game's
    /// files use. East, the diagonal and the centre are never serialized.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Direction")]
    public enum Direction
    {
      NONE = 0,
      WEST = 1,
      NORTH = 2,
      SOUTH = 3,
      EAST = 4,
      UpRight = 5,
      CENTER = 6,

      Undefined = NONE,
      West = WEST,
      Left = WEST,
      North = NORTH,
      Up = NORTH,
      UP = NORTH,
      Top = NORTH,
      Down = SOUTH,
      Bottom = SOUTH,
      Lower = SOUTH,
      Right = EAST,
      RIGHT = EAST
    }

  }
}
