/*
 * Holds one order as two lists of ItemQuantityMessage, one of required items and one of reward
 * items, on protobuf-net tags 1 and 2. Each list is serialized through its underscore property and
 * exposed read-only through ItemRequirements and ItemRewards, which return the same list
 * instances.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppFirstTimeUserOrderMessage")]
    public partial class AppFirstTimeUserOrderMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts empty so an order with no requirements reads as an empty list rather than null,
      /// unless the setter has assigned null.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> __itemRequirements = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemRequirements", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> _itemRequirements
      {
        get { return __itemRequirements; }
        set { __itemRequirements = value; }
      }

      private global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> __itemRewards = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> _itemRewards
      {
        get { return __itemRewards; }
        set { __itemRewards = value; }
      }

      /// <summary>
      /// Only the reference is read-only; callers can still add or remove entries, and those
      /// changes are serialized.
      /// </summary>
      public global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> ItemRequirements
      {
        get { return __itemRequirements; }
      }

      public global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> ItemRewards
      {
        get { return __itemRewards; }
      }

    }

  }
}
