/*
 * Protobuf change-event message that takes a snapshot of currency state in two forms: a list of
 * GameCurrencyAmountMessage at tag 2, and an int-to-int dictionary wrapped in
 * IntToIntDictionaryMessage at tag 3. The parameterless constructor leaves the list empty and the
 * wrapper null. The two-argument constructor copies both inputs, so later changes to the caller's
 * collections do not alter the message.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendClientCurrencyStateChangeEventMessage")]
    public partial class SendClientCurrencyStateChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private global::System.Collections.Generic.List<global::Belsavel.Currency.GameCurrencyAmountMessage> _userCurrencyState = new global::System.Collections.Generic.List<global::Belsavel.Currency.GameCurrencyAmountMessage>();
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userCurrencyState", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Currency.GameCurrencyAmountMessage> userCurrencyState
      {
        get { return _userCurrencyState; }
        set { _userCurrencyState = value; }
      }

      /// <summary>
      /// Null by default. A non-required member that is null is left out of the encoding, so a
      /// message built with the parameterless constructor carries no tag 3.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _legacyUserCurrencyState = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"legacyUserCurrencyState", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage legacyUserCurrencyState
      {
        get { return _legacyUserCurrencyState; }
        set { _legacyUserCurrencyState = value; }
      }

      public SendClientCurrencyStateChangeEventMessage() {}

      public SendClientCurrencyStateChangeEventMessage(global::System.Collections.Generic.List<global::Belsavel.Currency.GameCurrencyAmountMessage> userCurrencyState, global::System.Collections.Generic.Dictionary<int, int> legacyUserCurrencyState)
      {
        // Both copies are shallow: the new list holds the same GameCurrencyAmountMessage objects
        // as the caller's list. A null argument makes either copy constructor throw
        // ArgumentNullException.
        _userCurrencyState = new global::System.Collections.Generic.List<global::Belsavel.Currency.GameCurrencyAmountMessage>(userCurrencyState);
        _legacyUserCurrencyState = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage(new global::System.Collections.Generic.Dictionary<int, int>(legacyUserCurrencyState));
      }

    }

  }
}
