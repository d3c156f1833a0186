/*
 * Packs a batch of IChangeEvent objects for protobuf-net by wrapping each one in a
 * SelfDescribingProtobufMessage, kept in an array under tag 1.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeEventMessageList")]
    public partial class ChangeEventMessageList : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage[] _changeEvents = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"changeEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage[] changeEvents
      {
        get { return _changeEvents; }
        set { _changeEvents = value; }
      }

      /// <summary>
      /// Leaves changeEvents null.
      /// </summary>
      public ChangeEventMessageList() {}

      /// <summary>
      /// Order is kept: for three events the array has length three, and slot i wraps
      /// changeEvents[i]. A null argument throws at Length, and an empty one gives an empty array.
      /// </summary>
      public ChangeEventMessageList(global::Belsavel.Core.ChangeEvents.IChangeEvent[] changeEvents)
      {
        _changeEvents = new global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage[changeEvents.Length];
        for (int i = 0; i < changeEvents.Length; i++)
        {
          _changeEvents[i] = new global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage(changeEvents[i]);
        }
      }

    }

  }
}
