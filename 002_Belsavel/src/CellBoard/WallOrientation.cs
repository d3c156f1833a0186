namespace Belsavel
{
  namespace CellBoard
  {
    [global::ProtoBuf.ProtoContract(Name=@"WallOrientation")]
    public enum WallOrientation
    {
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,

      [global::ProtoBuf.ProtoEnum(Name=@"HORIZONTAL", Value=1)]
      HORIZONTAL = 1,

      [global::ProtoBuf.ProtoEnum(Name=@"VERTICAL", Value=2)]
      VERTICAL = 2
    }

  }
}
