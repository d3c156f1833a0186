/*
 * Pairs a required string key with an optional StringToIntDictionaryMessage, giving one named
 * summary for BoardItemSummariesMessage to list.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoardItemSummaryMessage")]
    public partial class BoardItemSummaryMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _summaryKey = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"summaryKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string summaryKey
      {
        get { return _summaryKey; }
        set { _summaryKey = value; }
      }

      /// <summary>
      /// Unlike summaryKey, this starts null and stays null when tag 2 is absent, so readers must
      /// check it before use.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage _summaryDictionary = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"summaryDictionary", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage summaryDictionary
      {
        get { return _summaryDictionary; }
        set { _summaryDictionary = value; }
      }

    }

  }
}
