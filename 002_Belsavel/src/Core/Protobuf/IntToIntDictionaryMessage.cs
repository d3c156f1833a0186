/*
 * Gives the int-to-int ProtobufDictionary a protobuf contract name and two constructors: an empty
 * one, and one that passes a Dictionary to the base.
 */
namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntToIntDictionaryMessage")]
    public partial class IntToIntDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, int>
    {
      public IntToIntDictionaryMessage() {}

      public IntToIntDictionaryMessage(global::System.Collections.Generic.Dictionary<int, int> data) : base(data) {}

    }

  }
}
