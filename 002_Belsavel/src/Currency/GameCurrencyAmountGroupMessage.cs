/*
 * Groups several currency amounts with a requireAll flag, at tags 1 and 2.
 */
namespace Belsavel
{
  namespace Currency
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameCurrencyAmountGroupMessage")]
    public partial class GameCurrencyAmountGroupMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Declaring the other constructor removes C#'s implicit default one, so this keeps a
      /// parameterless form. It leaves currencyAmounts null.
      /// </summary>
      public GameCurrencyAmountGroupMessage()
      {
      }

      /// <summary>
      /// Builds a one-entry group. For example, (3, 500, true) yields currencyAmounts holding one
      /// message with currencyId 3 and amount 500, and sets requireAll to true.
      /// </summary>
      public GameCurrencyAmountGroupMessage(int currencyId, long amount, bool requireAll)
      {
        this.currencyAmounts = new global::Belsavel.Currency.GameCurrencyAmountMessage[] { new global::Belsavel.Currency.GameCurrencyAmountMessage(currencyId, amount) };
        this.requireAll = requireAll;
      }

      /// <summary>
      /// A repeated field, and null writes nothing.
      /// </summary>
      private global::Belsavel.Currency.GameCurrencyAmountMessage[] _currencyAmounts = null;
      [global::ProtoBuf.ProtoMember(1, Name=@"currencyAmounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountMessage[] currencyAmounts
      {
        get { return _currencyAmounts; }
        set { _currencyAmounts = value; }
      }

      private bool _requireAll = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"requireAll", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool requireAll
      {
        get { return _requireAll; }
        set { _requireAll = value; }
      }

    }

  }
}
