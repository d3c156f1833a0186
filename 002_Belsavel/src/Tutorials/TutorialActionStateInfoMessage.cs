/*
 * Protobuf-net contract naming a state and an animator parameter with its value, for a tutorial
 * action's stateInfo member. All three fields are IsRequired strings that start empty rather than
 * null. parameterValue is kept as text, so a numeric or boolean value such as "true" or "0.5" must
 * be converted by whoever reads it.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialActionStateInfoMessage")]
    public partial class TutorialActionStateInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _stateName = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"stateName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string stateName
      {
        get { return _stateName; }
        set { _stateName = value; }
      }

      private string _animatorParameter = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"animatorParameter", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string animatorParameter
      {
        get { return _animatorParameter; }
        set { _animatorParameter = value; }
      }

      private string _parameterValue = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"parameterValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string parameterValue
      {
        get { return _parameterValue; }
        set { _parameterValue = value; }
      }

    }

  }
}
