/*
 * Pairs an optional text identifier with a required boolean in a protobuf-net message. An instance
 * is either built empty for deserialization or filled directly through the two-argument
 * constructor.
 */
namespace Belsavel
{
  namespace Core
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AssetLODDeviceTierCacheMessage")]
    public partial class AssetLODDeviceTierCacheMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _deviceTierIdentifier = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"deviceTierIdentifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string deviceTierIdentifier
      {
        get { return _deviceTierIdentifier; }
        set { _deviceTierIdentifier = value; }
      }

      private bool _useLodAssets = default(bool);
      /// <summary>
      /// Marked required, so false is still written rather than skipped as a default value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"useLodAssets", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool useLodAssets
      {
        get { return _useLodAssets; }
        set { _useLodAssets = value; }
      }

      /// <summary>
      /// protobuf-net uses this parameterless constructor when reading; it leaves the identifier
      /// null and the flag false until the stream fills them.
      /// </summary>
      public AssetLODDeviceTierCacheMessage() {}

      public AssetLODDeviceTierCacheMessage(string deviceTierIdentifier, bool useLodAssets)
      {
        _deviceTierIdentifier = deviceTierIdentifier;
        _useLodAssets = useLodAssets;
      }

    }

  }
}
