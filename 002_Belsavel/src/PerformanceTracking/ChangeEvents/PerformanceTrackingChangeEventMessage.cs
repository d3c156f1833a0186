/*
 * Bundles performance samples into a change event, all as nested protobuf-net messages: a
 * ChangeEventMessage header, an optional frame-rate sample, and arrays of load-time and
 * dialog-time entries.
 */
namespace Belsavel
{
  namespace PerformanceTracking.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PerformanceTrackingChangeEventMessage")]
    public partial class PerformanceTrackingChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Created eagerly, unlike the other members, so it is never null on a new instance and is
      /// always written even though the field is optional.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Null until set; a null sample is left out of the output and stays null on a reader that
      /// receives none.
      /// </summary>
      private global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage _fpsSample = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fpsSample", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage fpsSample
      {
        get { return _fpsSample; }
        set { _fpsSample = value; }
      }

      /// <summary>
      /// An array rather than a list, defaulting to null. Each element is written as its own
      /// length-prefixed LoadTimeEventMessage, and an event with no loads leaves the property null,
      /// not empty.
      /// </summary>
      private global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] _loadTimes = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"loadTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] loadTimes
      {
        get { return _loadTimes; }
        set { _loadTimes = value; }
      }

      private global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage[] _dialogTimes = null;
      [global::ProtoBuf.ProtoMember(4, Name=@"dialogTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage[] dialogTimes
      {
        get { return _dialogTimes; }
        set { _dialogTimes = value; }
      }

    }

  }
}
