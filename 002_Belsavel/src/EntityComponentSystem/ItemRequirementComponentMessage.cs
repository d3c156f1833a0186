/*
 * Wraps a list of Belsavel.Core.ItemRequirementMessage entries as one component message; the list
 * starts empty rather than null, and entries keep the order in which they were added or read.
 */
namespace Belsavel
{
  namespace EntityComponentSystem
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemRequirementComponentMessage")]
    public partial class ItemRequirementComponentMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::System.Collections.Generic.List<global::Belsavel.Core.ItemRequirementMessage> _requirements = new global::System.Collections.Generic.List<global::Belsavel.Core.ItemRequirementMessage>();
      [global::ProtoBuf.ProtoMember(1, Name=@"requirements", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Core.ItemRequirementMessage> requirements
      {
        get { return _requirements; }
        set { _requirements = value; }
      }

    }

  }
}
