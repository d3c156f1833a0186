/*
 * Pairs a required source item id with an optional string key. The id is always written, even when
 * zero, while the key is omitted while null, so a reader cannot assume both are present.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SourceInfoMessage")]
    public partial class SourceInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _sourceItemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sourceItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sourceItemId
      {
        get { return _sourceItemId; }
        set { _sourceItemId = value; }
      }

      private string _sourceStringKey = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sourceStringKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sourceStringKey
      {
        get { return _sourceStringKey; }
        set { _sourceStringKey = value; }
      }

    }

  }
}
