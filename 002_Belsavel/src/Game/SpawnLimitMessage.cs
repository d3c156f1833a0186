/*
 * Holds one spawn limit entry: a minimum road tile count and a maximum spawn count, both required
 * ints that protobuf-net always writes, even at zero. No relation between the two values is
 * checked here.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpawnLimitMessage")]
    public partial class SpawnLimitMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _minRoadTileCount = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"minRoadTileCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minRoadTileCount
      {
        get { return _minRoadTileCount; }
        set { _minRoadTileCount = value; }
      }

      private int _maxSpawnCount = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxSpawnCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxSpawnCount
      {
        get { return _maxSpawnCount; }
        set { _maxSpawnCount = value; }
      }

    }

  }
}
