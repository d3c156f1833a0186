/*
 * Protobuf-net contract recording a user's position in one tutorial as three required ints:
 * tutorialId, stepId and _state. This class does not define what the _state number means. All
 * three fields are written even at zero, so a fresh record reads as tutorial 0, step 0, _state 0.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserTutorialProgressMessage")]
    public partial class UserTutorialProgressMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _tutorialId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int tutorialId
      {
        get { return _tutorialId; }
        set { _tutorialId = value; }
      }

      private int _stepId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stepId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int stepId
      {
        get { return _stepId; }
        set { _stepId = value; }
      }

      /// <summary>
      /// The backing field is __state with two underscores because the public property is itself
      /// named _state.
      /// </summary>
      private int __state = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int _state
      {
        get { return __state; }
        set { __state = value; }
      }

    }

  }
}
