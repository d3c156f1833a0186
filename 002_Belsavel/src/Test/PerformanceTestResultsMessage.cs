/*
 * Holds the results of one test case, identified by a required testCaseId, with up to five
 * optional measurement messages under tags 2 to 6. Each measurement starts null and is written
 * only when set, so a case can report any subset. Four of them are PerformanceTracking
 * change-event types and one is the ObjectLoggerResultsMessage from this namespace.
 */
namespace Belsavel
{
  namespace Test
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PerformanceTestResultsMessage")]
    public partial class PerformanceTestResultsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// The only required field, so even a result with no measurements still carries its id.
      /// </summary>
      private string _testCaseId = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"testCaseId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string testCaseId
      {
        get { return _testCaseId; }
        set { _testCaseId = value; }
      }

      /// <summary>
      /// The type is shared with PerformanceTracking, so changes to that contract also change what
      /// this field carries.
      /// </summary>
      private global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage _loadTimeMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loadTimeMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage loadTimeMessage
      {
        get { return _loadTimeMessage; }
        set { _loadTimeMessage = value; }
      }

      /// <summary>
      /// When present, this nested message always carries all six counters, because they are
      /// required there.
      /// </summary>
      private global::Belsavel.Test.ObjectLoggerResultsMessage _objectLoggerResultsMessage = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"objectLoggerResultsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Test.ObjectLoggerResultsMessage objectLoggerResultsMessage
      {
        get { return _objectLoggerResultsMessage; }
        set { _objectLoggerResultsMessage = value; }
      }

      private global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage _fpsMessage = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fpsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage fpsMessage
      {
        get { return _fpsMessage; }
        set { _fpsMessage = value; }
      }

      /// <summary>
      /// Each optional field is independent; a null stallsMessage implies nothing about fpsMessage.
      /// </summary>
      private global::Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage _stallsMessage = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stallsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallsMessage
      {
        get { return _stallsMessage; }
        set { _stallsMessage = value; }
      }

      /// <summary>
      /// Tag 6 is the highest used here; a new measurement needs an unused tag so older payloads
      /// still decode.
      /// </summary>
      private global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage _dialogShowTimeMessage = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dialogShowTimeMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage dialogShowTimeMessage
      {
        get { return _dialogShowTimeMessage; }
        set { _dialogShowTimeMessage = value; }
      }

    }

  }
}
