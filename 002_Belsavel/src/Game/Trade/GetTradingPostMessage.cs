/*
 * Request for the trading post that carries the request header, a trading post digest and a flag
 * to force a refresh. Members are identified on the wire by their tag numbers, so renumbering one
 * breaks readers of existing data.
 */
namespace Belsavel
{
  namespace Game.Trade
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetTradingPostMessage")]
    public partial class GetTradingPostMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private string _tradingPostDigest = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tradingPostDigest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string tradingPostDigest
      {
        get { return _tradingPostDigest; }
        set { _tradingPostDigest = value; }
      }

      /// <summary>
      /// Required, so protobuf-net writes this flag even when it is false instead of omitting the
      /// default.
      /// </summary>
      private bool _forcedRefresh = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"forcedRefresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool forcedRefresh
      {
        get { return _forcedRefresh; }
        set { _forcedRefresh = value; }
      }

      public GetTradingPostMessage() {}

      /// <summary>
      /// Only the digest and the flag come from the arguments; the header keeps its default new
      /// instance.
      /// </summary>
      public GetTradingPostMessage(string tradingPostDigest, bool forcedRefresh)
      {
        _tradingPostDigest = tradingPostDigest;
        _forcedRefresh = forcedRefresh;
      }

    }

  }
}
