/*
 * Ties a bucket id and a placement id to a sequence id, as three required ints under tags 1 to 3.
 * The sequence id matches the id field of the reward sequence message, so a reader can go from
 * bucket and placement to the sequence it names.
 */
namespace Belsavel
{
  namespace RewardedVideoAds
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardedVideoAdsRewardPlacementToSequenceMessage")]
    public partial class RewardedVideoAdsRewardPlacementToSequenceMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _bucketId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bucketId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bucketId
      {
        get { return _bucketId; }
        set { _bucketId = value; }
      }

      private int _placementId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"placementId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int placementId
      {
        get { return _placementId; }
        set { _placementId = value; }
      }

      private int _sequenceId = default(int);
      /// <summary>
      /// Nothing here checks that this id names an existing sequence. A value with no matching
      /// sequence is carried as is.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sequenceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sequenceId
      {
        get { return _sequenceId; }
        set { _sequenceId = value; }
      }

    }

  }
}
