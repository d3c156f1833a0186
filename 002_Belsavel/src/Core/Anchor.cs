namespace Belsavel
{
  namespace Core
  {
    /// <summary>
    /// Center is not a wire value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Anchor")]
    public enum Anchor
    {
      NONE = 0,
      LEFT = 1,
      RIGHT = 2,
      TOP = 3,
      BOTTOM = 4,
      LEFTTOP = 5,
      RIGHTTOP = 6,
      LEFTBOTTOM = 7,
      RIGHTBOTTOM = 8,
      Center = 9
    }

  }
}
