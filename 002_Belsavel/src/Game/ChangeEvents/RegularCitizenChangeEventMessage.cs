/*
 * Change event giving a regular citizen's art type and type, sent by protobuf-net under tags 1 to
 * 3, plus a drop position that stays in memory only. The three-argument constructor fills all of
 * it, while the empty constructor leaves zeros and a fresh base ChangeEventMessage.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RegularCitizenChangeEventMessage")]
    public partial class RegularCitizenChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Created for each instance, so the tag-1 base event is never null unless a caller sets null
      /// through the setter.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _citizenArtType = default(int);
      /// <summary>
      /// IsRequired makes protobuf-net write this varint even when it is zero.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"citizenArtType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int citizenArtType
      {
        get { return _citizenArtType; }
        set { _citizenArtType = value; }
      }

      private int _citizenType = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"citizenType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int citizenType
      {
        get { return _citizenType; }
        set { _citizenType = value; }
      }

      public RegularCitizenChangeEventMessage() {}

      public RegularCitizenChangeEventMessage(int citizenArtType, int citizenType, global::UnityEngine.Vector3 dropPosition)
      {
        _citizenArtType = citizenArtType;
        _citizenType = citizenType;
        // The this. prefix is needed because the parameter shadows the field; an instance built
        // empty or by deserialization keeps Vector3.zero here.
        this.dropPosition = dropPosition;
      }
      /// <summary>
      /// Where the citizen stood, for the loot it drops; not sent.
      /// </summary>
      [global::ProtoBuf.ProtoIgnore]
      public global::UnityEngine.Vector3 dropPosition;

    }

  }
}
