/*
 * Carries a testing action as a change event: an action type string plus three counts, serialized
 * by protobuf-net beside the common ChangeEventMessage.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppTestingActionsChangeEventMessage")]
    public partial class AppTestingActionsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Starts as a fresh empty instance so a newly built event already has a base message to
      /// fill; the setter can still replace it, including with null.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private string _actionType = null;
      /// <summary>
      /// Optional; when it is null, protobuf-net writes nothing for this tag.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actionType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string actionType
      {
        get { return _actionType; }
        set { _actionType = value; }
      }

      private int _numberOfPermitsToGrant = default(int);
      /// <summary>
      /// The three counts are marked required, so each is written even when zero; under
      /// TwosComplement a negative count takes ten bytes on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"numberOfPermitsToGrant", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numberOfPermitsToGrant
      {
        get { return _numberOfPermitsToGrant; }
        set { _numberOfPermitsToGrant = value; }
      }

      private int _numberOfMasteryStarsToGrant = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"numberOfMasteryStarsToGrant", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numberOfMasteryStarsToGrant
      {
        get { return _numberOfMasteryStarsToGrant; }
        set { _numberOfMasteryStarsToGrant = value; }
      }

      private int _numberOfExpansionsToFill = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"numberOfExpansionsToFill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numberOfExpansionsToFill
      {
        get { return _numberOfExpansionsToFill; }
        set { _numberOfExpansionsToFill = value; }
      }

      /// <summary>
      /// Leaves every field at its initializer: a fresh base message, a null action type and zero
      /// counts.
      /// </summary>
      public AppTestingActionsChangeEventMessage() {}

      /// <summary>
      /// Copies the four values into their fields and leaves ChangeEventMessage at its fresh
      /// default, so anything on the base message, such as its time, must be set afterwards by the
      /// caller.
      /// </summary>
      public AppTestingActionsChangeEventMessage(string actionType, int numberOfPermitsToGrant, int numberOfMasteryStarsToGrant, int numberOfExpansionsToFill)
      {
        _actionType = actionType;
        _numberOfPermitsToGrant = numberOfPermitsToGrant;
        _numberOfMasteryStarsToGrant = numberOfMasteryStarsToGrant;
        _numberOfExpansionsToFill = numberOfExpansionsToFill;
      }

    }

  }
}
