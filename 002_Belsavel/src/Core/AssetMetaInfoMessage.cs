/*
 * Describes one asset entry with four optional strings and a byte array, all sent through
 * protobuf-net, plus a Version that stays local to the process. AssetMetaInfoDictionaryMessage
 * stores these by string key. An instance is either filled by the reader through the empty
 * constructor or built in one step by the six-argument constructor.
 */
namespace Belsavel
{
  namespace Core
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AssetMetaInfoMessage")]
    public partial class AssetMetaInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _assetName = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"assetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string assetName
      {
        get { return _assetName; }
        set { _assetName = value; }
      }

      private string _assetPath = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"assetPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string assetPath
      {
        get { return _assetPath; }
        set { _assetPath = value; }
      }

      private string _bundleName = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bundleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string bundleName
      {
        get { return _bundleName; }
        set { _bundleName = value; }
      }

      private string _bundleLocation = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bundleLocation", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string bundleLocation
      {
        get { return _bundleLocation; }
        set { _bundleLocation = value; }
      }

      private byte[] _md5 = null;
      /// <summary>
      /// Sent as a length-delimited byte field. The array reference is stored as given and not
      /// copied, so later changes to the caller's array show through here.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"md5", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] md5
      {
        get { return _md5; }
        set { _md5 = value; }
      }

      /// <summary>
      /// Used on deserialization. contentVersion is not on the wire, so it stays null on any
      /// instance read this way until code sets it.
      /// </summary>
      public AssetMetaInfoMessage() {}

      /// <summary>
      /// Parameter order differs from tag order. contentVersion is the fifth argument but has no
      /// tag, and md5, which is tag 5, comes last.
      /// </summary>
      public AssetMetaInfoMessage(string assetName, string assetPath, string bundleName, string bundleLocation, global::System.Version contentVersion, byte[] md5)
      {
        _assetName = assetName;
        _assetPath = assetPath;
        _bundleName = bundleName;
        _bundleLocation = bundleLocation;
        this.contentVersion = contentVersion;
        _md5 = md5;
      }

      /// <summary>
      /// The content version the asset was listed under; not sent.
      /// </summary>
      [global::ProtoBuf.ProtoIgnore]
      public global::System.Version contentVersion;

    }

  }
}
