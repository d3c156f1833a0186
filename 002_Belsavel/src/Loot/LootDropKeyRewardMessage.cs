/*
 * A loot drop reward that names another drop by its string key, sent as required protobuf field 1.
 */
namespace Belsavel
{
  namespace Loot
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LootDropKeyRewardMessage")]
    public partial class LootDropKeyRewardMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts as an empty string rather than null, and is written even when empty.
      /// </summary>
      private string _dropKey = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dropKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string dropKey
      {
        get { return _dropKey; }
        set { _dropKey = value; }
      }

    }

  }
}
