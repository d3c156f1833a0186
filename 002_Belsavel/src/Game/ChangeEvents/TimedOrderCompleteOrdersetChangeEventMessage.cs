/*
 * Completes a whole timed order set, carrying loot drop ids as an int-to-int dictionary under tag
 * 2 and a hash string under tag 3. There is no constructor with arguments, so callers create it
 * empty and then call Initialize. Until then both members are null and left off the wire.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimedOrderCompleteOrdersetChangeEventMessage")]
    public partial class TimedOrderCompleteOrdersetChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _lootDropIds = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lootDropIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage lootDropIds
      {
        get { return _lootDropIds; }
        set { _lootDropIds = value; }
      }

      /// <summary>
      /// A null hash is omitted when serializing, since the member is optional.
      /// </summary>
      private string _hash = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string hash
      {
        get { return _hash; }
        set { _hash = value; }
      }

      /// <summary>
      /// Wraps the given dictionary in a new IntToIntDictionaryMessage and stores the hash; calling
      /// it again replaces both values instead of merging them.
      /// </summary>
      public void Initialize(global::System.Collections.Generic.Dictionary<int, int> lootDropIds, string hash)
      {
        _lootDropIds = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage(lootDropIds);
        _hash = hash;
      }

    }

  }
}
