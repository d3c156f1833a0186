/*
 * Protobuf-net contract holding three repeated string fields, tags 1 to 3, which a tutorial action
 * holds in its gameObjectInfo member. None is IsRequired and each backing array starts null, so a
 * reader must handle null. A null array and an empty one both write no elements, so the wire form
 * cannot tell them apart.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialActionGameObjectInfoMessage")]
    public partial class TutorialActionGameObjectInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string[] _names = null;
      [global::ProtoBuf.ProtoMember(1, Name=@"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] names
      {
        get { return _names; }
        set { _names = value; }
      }

      private string[] _tags = null;
      [global::ProtoBuf.ProtoMember(2, Name=@"tags", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] tags
      {
        get { return _tags; }
        set { _tags = value; }
      }

      private string[] _layers = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"layers", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] layers
      {
        get { return _layers; }
        set { _layers = value; }
      }

    }

  }
}
