/*
 * Protobuf-net contract for a whole tutorial: its required tutorialId plus two repeated lists,
 * steps and actions, each starting null. Actions can sit directly on the tutorial here and also
 * inside each TutorialStepMessage, so a reader collecting every action of a tutorial has to check
 * both places. Null and empty lists both write nothing and cannot be told apart afterwards.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialMessage")]
    public partial class TutorialMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _tutorialId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int tutorialId
      {
        get { return _tutorialId; }
        set { _tutorialId = value; }
      }

      private global::Belsavel.Tutorials.TutorialStepMessage[] _steps = null;
      [global::ProtoBuf.ProtoMember(2, Name=@"steps", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialStepMessage[] steps
      {
        get { return _steps; }
        set { _steps = value; }
      }

      private global::Belsavel.Tutorials.TutorialActionMessage[] _actions = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"actions", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialActionMessage[] actions
      {
        get { return _actions; }
        set { _actions = value; }
      }

    }

  }
}
