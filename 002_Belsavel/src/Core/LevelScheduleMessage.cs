namespace Belsavel
{
  namespace Core
  {
    /// <summary>
    /// A value that changes with the player's level: 1 schedule, level to value, the form the other
    /// level schedules take.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelScheduleMessage")]
    public partial class LevelScheduleMessage
    {
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _schedule = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"schedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage schedule
      {
        get { return _schedule; }
        set { _schedule = value; }
      }

    }

  }
}
