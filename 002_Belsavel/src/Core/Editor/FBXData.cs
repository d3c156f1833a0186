/*
 * Groups four optional path strings used by editor code, TransferUVFBX, TransferUVAssetPath,
 * TransferPrefabAssetPath and TransferOriginalFBXPath, as fields 1 to 4 of a protobuf-net
 * contract. ProtoProcessedSkinnedFBXData keeps a list of these records.
 */
namespace Belsavel
{
  namespace Core.Editor
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FBXData")]
    public partial class FBXData : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Every string here defaults to null and is skipped on write when null, so after a read a
      /// reader cannot tell an unset path from one the sender never filled.
      /// </summary>
      private string _TransferUVFBX = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TransferUVFBX", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string TransferUVFBX
      {
        get { return _TransferUVFBX; }
        set { _TransferUVFBX = value; }
      }

      private string _TransferUVAssetPath = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"TransferUVAssetPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string TransferUVAssetPath
      {
        get { return _TransferUVAssetPath; }
        set { _TransferUVAssetPath = value; }
      }

      private string _TransferPrefabAssetPath = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"TransferPrefabAssetPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string TransferPrefabAssetPath
      {
        get { return _TransferPrefabAssetPath; }
        set { _TransferPrefabAssetPath = value; }
      }

      private string _TransferOriginalFBXPath = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"TransferOriginalFBXPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string TransferOriginalFBXPath
      {
        get { return _TransferOriginalFBXPath; }
        set { _TransferOriginalFBXPath = value; }
      }

    }

  }
}
