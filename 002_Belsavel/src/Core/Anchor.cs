namespace Belsavel
{
  namespace Core
  {
    [global::ProtoBuf.ProtoContract(Name=@"Anchor")]
    public enum Anchor
    {
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,

      [global::ProtoBuf.ProtoEnum(Name=@"LEFT", Value=1)]
      LEFT = 1,

      [global::ProtoBuf.ProtoEnum(Name=@"RIGHT", Value=2)]
      RIGHT = 2,

      [global::ProtoBuf.ProtoEnum(Name=@"TOP", Value=3)]
      TOP = 3,

      [global::ProtoBuf.ProtoEnum(Name=@"BOTTOM", Value=4)]
      BOTTOM = 4,

      [global::ProtoBuf.ProtoEnum(Name=@"LEFTTOP", Value=5)]
      LEFTTOP = 5,

      [global::ProtoBuf.ProtoEnum(Name=@"RIGHTTOP", Value=6)]
      RIGHTTOP = 6,

      [global::ProtoBuf.ProtoEnum(Name=@"LEFTBOTTOM", Value=7)]
      LEFTBOTTOM = 7,

      [global::ProtoBuf.ProtoEnum(Name=@"RIGHTBOTTOM", Value=8)]
      RIGHTBOTTOM = 8
    }

  }
}
