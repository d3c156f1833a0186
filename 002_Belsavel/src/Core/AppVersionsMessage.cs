/*
 * Holds one optional nested StringToBoolDictionaryMessage under tag 1, for transport through
 * protobuf-net.
 */
namespace Belsavel
{
  namespace Core
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppVersionsMessage")]
    public partial class AppVersionsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::StringToBoolDictionaryMessage _featureSupport = null;
      /// <summary>
      /// Left null by default, and protobuf-net writes nothing for a null member, so readers must
      /// handle featureSupport being null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"featureSupport", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::StringToBoolDictionaryMessage featureSupport
      {
        get { return _featureSupport; }
        set { _featureSupport = value; }
      }

    }

  }
}
