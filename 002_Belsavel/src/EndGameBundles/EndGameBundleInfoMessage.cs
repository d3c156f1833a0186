/*
 * Describes one bundle: an integer id, a name and the ids of the items it contains.
 * EndGameBundleDictionaryMessage maps integer keys to these, and nothing here ties a key to id.
 */
namespace Belsavel
{
  namespace EndGameBundles
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EndGameBundleInfoMessage")]
    public partial class EndGameBundleInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      private string _bundleName = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bundleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string bundleName
      {
        get { return _bundleName; }
        set { _bundleName = value; }
      }

      /// <summary>
      /// Null by default, and an empty array writes nothing, so a bundle with no items reads back
      /// as null; check before iterating.
      /// </summary>
      private int[] _itemIds = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"itemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] itemIds
      {
        get { return _itemIds; }
        set { _itemIds = value; }
      }

    }

  }
}
