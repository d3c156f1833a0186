/*
 * Bundles an AppRequestLimitMessage and an AppRequestHistoryMessage as optional nested messages
 * under tags 1 and 2.
 */
namespace Belsavel
{
  namespace Social
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRequestInfoMessage")]
    public partial class AppRequestInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Either part may be absent on its own; a message can carry history without limits.
      /// </summary>
      private global::Belsavel.Social.AppRequestLimitMessage _limits = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"limits", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestLimitMessage limits
      {
        get { return _limits; }
        set { _limits = value; }
      }

      /// <summary>
      /// Null by default, so numOfRequests and latestTimestamp are unreachable until a history is
      /// set or read in.
      /// </summary>
      private global::Belsavel.Social.AppRequestHistoryMessage _history = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"history", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestHistoryMessage history
      {
        get { return _history; }
        set { _history = value; }
      }

    }

  }
}
