/*
 * One order ticket: a string id, its item requirement entries, an optional reward and a name, at
 * tags 1 to 4. It shares the requirement and reward types with SingleOrderSlotMessage but is keyed
 * by string rather than int.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SingleOrderTicketMessage")]
    public partial class SingleOrderTicketMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required string starting empty rather than null, so an unset id is still written.
      /// </summary>
      private string _id = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// Repeated field that is null until assigned and stays null after reading a ticket with no
      /// requirements.
      /// </summary>
      private global::Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] _itemRequirements = null;
      [global::ProtoBuf.ProtoMember(2, Name=@"itemRequirements", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] itemRequirements
      {
        get { return _itemRequirements; }
        set { _itemRequirements = value; }
      }

      /// <summary>
      /// Optional and null by default, so it is left out of the output when there is no reward.
      /// </summary>
      private global::Belsavel.OrderBoard.SingleOrderRewardMessage _rewards = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.OrderBoard.SingleOrderRewardMessage rewards
      {
        get { return _rewards; }
        set { _rewards = value; }
      }

      private string _name = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

    }

  }
}
