/*
 * Names one prefab to preload, how many instances to create and an optional pool key. Both strings
 * start null and the count starts at 0.
 */
namespace Belsavel
{
  namespace Core.Initialization
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PreloadedPrefabEntryMessage")]
    public partial class PreloadedPrefabEntryMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _prefabName = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string prefabName
      {
        get { return _prefabName; }
        set { _prefabName = value; }
      }

      /// <summary>
      /// Because the count is required, it is written even when 0. A negative value takes ten
      /// bytes, since the format is twos complement rather than zigzag.
      /// </summary>
      private int _preloadedAmount = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"preloadedAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int preloadedAmount
      {
        get { return _preloadedAmount; }
        set { _preloadedAmount = value; }
      }

      private string _poolKey = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"poolKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string poolKey
      {
        get { return _poolKey; }
        set { _poolKey = value; }
      }

    }

  }
}
