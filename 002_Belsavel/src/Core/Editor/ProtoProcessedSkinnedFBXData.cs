/*
 * Stores a list of FBXData records as the single field of a protobuf-net contract.
 */
namespace Belsavel
{
  namespace Core.Editor
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProtoProcessedSkinnedFBXData")]
    public partial class ProtoProcessedSkinnedFBXData : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts as an empty list, and records read from the wire are appended to it; replacing it
      /// through the setter drops the old list entirely.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Core.Editor.FBXData> _fbxDatas = new global::System.Collections.Generic.List<global::Belsavel.Core.Editor.FBXData>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fbxDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Core.Editor.FBXData> fbxDatas
      {
        get { return _fbxDatas; }
        set { _fbxDatas = value; }
      }

    }

  }
}
