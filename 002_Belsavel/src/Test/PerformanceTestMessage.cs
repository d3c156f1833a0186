/*
 * Submits a performance test run: an optional request header at tag 1, two required strings for
 * the run id and the data used, and a list of per-case results at tag 4. It implements
 * IAPIRequest, and each PerformanceTestResultsMessage in the list carries one test case's
 * measurements.
 */
namespace Belsavel
{
  namespace Test
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PerformanceTestMessage")]
    public partial class PerformanceTestMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Starts null, unlike the change-event headers, so it is left off the wire until someone
      /// assigns it.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private string _testRunId = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"testRunId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string testRunId
      {
        get { return _testRunId; }
        set { _testRunId = value; }
      }

      private string _dataUsed = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"dataUsed", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string dataUsed
      {
        get { return _dataUsed; }
        set { _dataUsed = value; }
      }

      /// <summary>
      /// Each result is written as its own length-prefixed entry under tag 4 in list order, and
      /// reading into a reused instance adds to its existing results.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage> _testCaseResults = new global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage>();
      [global::ProtoBuf.ProtoMember(4, Name=@"testCaseResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage> testCaseResults
      {
        get { return _testCaseResults; }
        set { _testCaseResults = value; }
      }

    }

  }
}
