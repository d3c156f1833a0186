/*
 * Bundles the player's current pack state with the map of available packs into one message. Both
 * members are optional nested messages that start null and are written only when set. A reply may
 * therefore carry either one, both or neither, and readers must null-check each.
 */
namespace Belsavel
{
  namespace BundlePacks
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BundlePacksInfoMessage")]
    public partial class BundlePacksInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.BundlePacks.UserBundlePackMessage _userBundlePack = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userBundlePack", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.BundlePacks.UserBundlePackMessage userBundlePack
      {
        get { return _userBundlePack; }
        set { _userBundlePack = value; }
      }

      private global::Belsavel.BundlePacks.BundlePacksDictionaryMessage _bundlePacks = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bundlePacks", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.BundlePacks.BundlePacksDictionaryMessage bundlePacks
      {
        get { return _bundlePacks; }
        set { _bundlePacks = value; }
      }

    }

  }
}
