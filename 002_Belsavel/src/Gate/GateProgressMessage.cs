/*
 * A player's progress on one gate, identified by sourceId: the time it was reached, plus lists of
 * friend invite strings and third-party ids.
 */
namespace Belsavel
{
  namespace Gate
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GateProgressMessage")]
    public partial class GateProgressMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _sourceId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sourceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sourceId
      {
        get { return _sourceId; }
        set { _sourceId = value; }
      }

      /// <summary>
      /// An int time, limited to 32 bits, unlike the long timestamps in the trade messages.
      /// </summary>
      private int _timeReached = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"timeReached", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timeReached
      {
        get { return _timeReached; }
        set { _timeReached = value; }
      }

      /// <summary>
      /// Both lists lack IsRequired and are repeated fields: each string is written as its own
      /// entry, and an empty list writes nothing. They start empty rather than null, so callers can
      /// add to them directly.
      /// </summary>
      private global::System.Collections.Generic.List<string> _friendInvites = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(3, Name=@"friendInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> friendInvites
      {
        get { return _friendInvites; }
        set { _friendInvites = value; }
      }

      private global::System.Collections.Generic.List<string> _thirdPartyIds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(4, Name=@"thirdPartyIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> thirdPartyIds
      {
        get { return _thirdPartyIds; }
        set { _thirdPartyIds = value; }
      }

    }

  }
}
