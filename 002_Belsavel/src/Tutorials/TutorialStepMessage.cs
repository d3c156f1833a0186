/*
 * Protobuf-net contract for one step of a tutorial, with four required scalars at tags 1 to 4 and
 * an optional repeated list of actions at tag 100. The actions array starts null, and an empty
 * list writes nothing, so code that walks a step's actions must allow for null. order is only
 * stored; nothing here sorts by it.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialStepMessage")]
    public partial class TutorialStepMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _stepId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"stepId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int stepId
      {
        get { return _stepId; }
        set { _stepId = value; }
      }

      private int _delayMs = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"delayMs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int delayMs
      {
        get { return _delayMs; }
        set { _delayMs = value; }
      }

      /// <summary>
      /// A plain flag that is written on every serialization; this message attaches no behaviour to
      /// it.
      /// </summary>
      private bool _checkpoint = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"checkpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool checkpoint
      {
        get { return _checkpoint; }
        set { _checkpoint = value; }
      }

      private int _order = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int order
      {
        get { return _order; }
        set { _order = value; }
      }

      private global::Belsavel.Tutorials.TutorialActionMessage[] _actions = null;
      [global::ProtoBuf.ProtoMember(100, Name=@"actions", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialActionMessage[] actions
      {
        get { return _actions; }
        set { _actions = value; }
      }

    }

  }
}
