/*
 * Wraps a single optional int-to-float dictionary message. The C# property is called _schedule
 * over the field __schedule, but the Name attribute keeps the wire name schedule, and a null value
 * is simply not written.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderDifficultySpreadScheduleMessage")]
    public partial class OrderDifficultySpreadScheduleMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage __schedule = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"schedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage _schedule
      {
        get { return __schedule; }
        set { __schedule = value; }
      }

    }

  }
}
