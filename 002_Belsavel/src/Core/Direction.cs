namespace Belsavel
{
  namespace Core
  {
    [global::ProtoBuf.ProtoContract(Name=@"Direction")]
    public enum Direction
    {
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,

      [global::ProtoBuf.ProtoEnum(Name=@"WEST", Value=1)]
      WEST = 1,

      [global::ProtoBuf.ProtoEnum(Name=@"NORTH", Value=2)]
      NORTH = 2,

      [global::ProtoBuf.ProtoEnum(Name=@"SOUTH", Value=3)]
      SOUTH = 3
    }

  }
}
