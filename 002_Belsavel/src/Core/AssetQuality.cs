namespace Belsavel
{
  namespace Core
  {
    [global::ProtoBuf.ProtoContract(Name=@"AssetQuality")]
    public enum AssetQuality
    {
      [global::ProtoBuf.ProtoEnum(Name=@"INVALID", Value=0)]
      INVALID = 0,

      [global::ProtoBuf.ProtoEnum(Name=@"LOW", Value=1)]
      LOW = 1,

      [global::ProtoBuf.ProtoEnum(Name=@"MED", Value=2)]
      MED = 2,

      [global::ProtoBuf.ProtoEnum(Name=@"HIGH", Value=3)]
      HIGH = 3
    }

  }
}
