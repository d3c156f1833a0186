/*
 * Holds the order board's tickets together with required minTickets and maxTickets counts.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderTicketListMessage")]
    public partial class OrderTicketListMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts as an empty list, not null, so callers can add at once; protobuf-net appends to an
      /// existing list when reading, so merging into an object that already holds tickets adds to
      /// them.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.OrderBoard.SingleOrderTicketMessage> _tickets = new global::System.Collections.Generic.List<global::Belsavel.OrderBoard.SingleOrderTicketMessage>();
      [global::ProtoBuf.ProtoMember(1, Name=@"tickets", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.OrderBoard.SingleOrderTicketMessage> tickets
      {
        get { return _tickets; }
        set { _tickets = value; }
      }

      /// <summary>
      /// Nothing here checks that minTickets is at most maxTickets or that the list length lies
      /// between them; both default to 0 and are always written.
      /// </summary>
      private int _minTickets = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"minTickets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minTickets
      {
        get { return _minTickets; }
        set { _minTickets = value; }
      }

      private int _maxTickets = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxTickets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxTickets
      {
        get { return _maxTickets; }
        set { _maxTickets = value; }
      }

    }

  }
}
