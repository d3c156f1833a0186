/*
 * An event carrying one required integer, experience, alongside the shared ChangeEventMessage
 * header in tag 1, as the IChangeEvent contract expects.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddExperienceChangeEventMessage")]
    public partial class AddExperienceChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Created eagerly, so the header is never null on a newly constructed instance, whichever
      /// constructor is used.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _experience = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int experience
      {
        get { return _experience; }
        set { _experience = value; }
      }

      public AddExperienceChangeEventMessage() {}

      /// <summary>
      /// Sets only experience; the header keeps the default instance from the field initializer.
      /// </summary>
      public AddExperienceChangeEventMessage(int experience)
      {
        _experience = experience;
      }

    }

  }
}
