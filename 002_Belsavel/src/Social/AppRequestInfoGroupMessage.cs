/*
 * Pairs one AppRequestInfoMessage for the account with an int-keyed dictionary of further
 * AppRequestInfoMessage entries. Both parts are optional and start null.
 */
namespace Belsavel
{
  namespace Social
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRequestInfoGroupMessage")]
    public partial class AppRequestInfoGroupMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until assigned, and a null member writes nothing, so readers must check it before
      /// reaching limits or history.
      /// </summary>
      private global::Belsavel.Social.AppRequestInfoMessage _accountInfo = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoMessage accountInfo
      {
        get { return _accountInfo; }
        set { _accountInfo = value; }
      }

      /// <summary>
      /// Keyed by int; each value is a full AppRequestInfoMessage with its own limits and history.
      /// </summary>
      private global::Belsavel.Social.AppRequestInfoDictionaryMessage _itemInfoMap = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemInfoMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoDictionaryMessage itemInfoMap
      {
        get { return _itemInfoMap; }
        set { _itemInfoMap = value; }
      }

    }

  }
}
