/*
 * Describes a collect-and-resend gift action as a change event, with a ChangeEventMessage header
 * at tag 1 and lists of gift ids and profile ids at tags 2 and 3. The field initializers create
 * the header and empty lists before either constructor runs, so only the lists are ever replaced
 * by construction.
 */
namespace Belsavel
{
  namespace Social.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CollectAndResendGiftChangeEventMessage")]
    public partial class CollectAndResendGiftChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Needed because declaring the two-argument constructor suppresses the implicit
      /// parameterless one used by new() and deserialization.
      /// </summary>
      public CollectAndResendGiftChangeEventMessage()
      {
      }

      /// <summary>
      /// Keeps the passed lists by reference. Nothing here checks that the two lists line up, so
      /// giftIds and profileIds may differ in length.
      /// </summary>
      public CollectAndResendGiftChangeEventMessage(global::System.Collections.Generic.List<string> giftIds, global::System.Collections.Generic.List<string> profileIds)
      {
        this.giftIds = giftIds;
        this.profileIds = profileIds;
      }

      /// <summary>
      /// A fresh header object exists from construction, so tag 1 is written even if nothing ever
      /// sets it.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private global::System.Collections.Generic.List<string> _giftIds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(2, Name=@"giftIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> giftIds
      {
        get { return _giftIds; }
        set { _giftIds = value; }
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
