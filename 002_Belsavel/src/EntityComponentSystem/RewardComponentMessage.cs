/*
 * Bundles the parts of one reward: a loot entry key, an expansion id, an optional group of
 * currency amounts and a list of item quantities. The key and id are required and always written;
 * the currency group may be absent and the list may be empty.
 */
namespace Belsavel
{
  namespace EntityComponentSystem
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardComponentMessage")]
    public partial class RewardComponentMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _lootEntryKey = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"lootEntryKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string lootEntryKey
      {
        get { return _lootEntryKey; }
        set { _lootEntryKey = value; }
      }

      private int _expansionId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"expansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionId
      {
        get { return _expansionId; }
        set { _expansionId = value; }
      }

      /// <summary>
      /// Null by default and optional, so a reward with no currency leaves this field off the wire;
      /// check for null before reading amounts.
      /// </summary>
      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _gameCurrencyAmountGroupMessage = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gameCurrencyAmountGroupMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage gameCurrencyAmountGroupMessage
      {
        get { return _gameCurrencyAmountGroupMessage; }
        set { _gameCurrencyAmountGroupMessage = value; }
      }

      /// <summary>
      /// Starts empty, so callers can add or iterate without a null check; an empty list writes
      /// nothing.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> _itemQuantities = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
      [global::ProtoBuf.ProtoMember(4, Name=@"itemQuantities", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> itemQuantities
      {
        get { return _itemQuantities; }
        set { _itemQuantities = value; }
      }

    }

  }
}
