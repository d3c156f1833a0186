/*
 * Contents of the trading post: a list of sale items, each tied to a trading post slot, the post's
 * creation time and a digest.
 */
namespace Belsavel
{
  namespace Game.Trade
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradingPostMessage")]
    public partial class TradingPostMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Empty by default, so a post with no listings gives an empty list rather than null, unless
      /// null is assigned.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Game.Trade.TradingPostSaleItemMessage> _saleItems = new global::System.Collections.Generic.List<global::Belsavel.Game.Trade.TradingPostSaleItemMessage>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"saleItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Game.Trade.TradingPostSaleItemMessage> saleItems
      {
        get { return _saleItems; }
        set { _saleItems = value; }
      }

      /// <summary>
      /// A required long, always written even when it is 0.
      /// </summary>
      private long _creationTime = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"creationTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long creationTime
      {
        get { return _creationTime; }
        set { _creationTime = value; }
      }

      /// <summary>
      /// Optional, and left out of the output while it is null.
      /// </summary>
      private string _digest = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"digest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string digest
      {
        get { return _digest; }
        set { _digest = value; }
      }

    }

  }
}
