/*
 * Carries a list of int ids plus an IntToIntDictionaryMessage, both optional members of a
 * protobuf-net contract.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstalledBinaryListMessage")]
    public partial class InstalledBinaryListMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until set or read; an array with no elements writes nothing and so comes back as null
      /// rather than empty, and because the member is not packed, each id is written with its own
      /// tag.
      /// </summary>
      private int[] _ids = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] ids
      {
        get { return _ids; }
        set { _ids = value; }
      }

      /// <summary>
      /// Null when the field is absent, so callers must check it before any lookup.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _idToUserLevelMap = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idToUserLevelMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage idToUserLevelMap
      {
        get { return _idToUserLevelMap; }
        set { _idToUserLevelMap = value; }
      }

    }

  }
}
