/*
 * Records the user's side of a bundle pack as three required protobuf fields: which bundle id,
 * when it ends, and a set of flag bits. It travels as the optional userBundlePack of
 * BundlePacksInfoMessage, and because every field is required, zero values are still sent.
 */
namespace Belsavel
{
  namespace BundlePacks
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserBundlePackMessage")]
    public partial class UserBundlePackMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _bundleId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bundleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bundleId
      {
        get { return _bundleId; }
        set { _bundleId = value; }
      }

      /// <summary>
      /// A long written as a varint. Because the field is required, an endTime of zero is still
      /// sent.
      /// </summary>
      private long _endTime = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      /// <summary>
      /// Raw bit set kept as an int. Its bits are not named or checked in this class.
      /// </summary>
      private int _bundleFlags = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"bundleFlags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bundleFlags
      {
        get { return _bundleFlags; }
        set { _bundleFlags = value; }
      }

    }

  }
}
