/*
 * Records the acceptance of app requests as a change event: a ChangeEventMessage header under tag
 * 1, then request ids and profile ids under tags 2 and 3. Field initializers run before either
 * constructor body, so every instance carries a non-null header and starts with empty lists.
 */
namespace Belsavel
{
  namespace Social.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AcceptRequestChangeEventMessage")]
    public partial class AcceptRequestChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Declared explicitly because adding the two-argument constructor removes the implicit
      /// parameterless one that new() and the serializer rely on.
      /// </summary>
      public AcceptRequestChangeEventMessage()
      {
      }

      /// <summary>
      /// Stores the caller's list references as given, with no copy, so later changes to those
      /// lists show up in the event. Passing null replaces the empty default list with null.
      /// </summary>
      public AcceptRequestChangeEventMessage(global::System.Collections.Generic.List<string> requestIds, global::System.Collections.Generic.List<string> profileIds)
      {
        this.requestIds = requestIds;
        this.profileIds = profileIds;
      }

      /// <summary>
      /// Optional on the wire, but it is never null by default, so it is written on every
      /// serialization unless set to null.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private global::System.Collections.Generic.List<string> _requestIds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(2, Name=@"requestIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> requestIds
      {
        get { return _requestIds; }
        set { _requestIds = value; }
      }

      private global::System.Collections.Generic.List<string> _profileIds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(3, Name=@"profileIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> profileIds
      {
        get { return _profileIds; }
        set { _profileIds = value; }
      }

    }

  }
}
