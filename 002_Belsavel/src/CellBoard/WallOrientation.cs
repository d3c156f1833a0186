namespace Belsavel
{
  namespace CellBoard
  {
    /// <summary>
    /// NONE to VERTICAL are the values the wire carries; the other names are the ones the game's
    /// files and the other serializer pieces use, each equal to the wire number it is written as.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"WallOrientation")]
    public enum WallOrientation
    {
      NONE = 0,
      HORIZONTAL = 1,
      VERTICAL = 2,

      X = HORIZONTAL,
      Z = VERTICAL,
      FrontLeft = 0,
      FrontRight = 1,
      BothOrFloor = 2,
      UpRight = 0,
      UpLeft = 1,
      UpCenter = 2,
      Ground = 2,
      Horizontal = 0,
      Vertical = 1,
      Verthoriz = 2,
      NorthWall = 0,
      EastWall = 1,
      SouthWall = 2,
      Left = 0,
      Right = 1,
      LeftAndRight = 2
    }

  }
}
