/*
 * Describes the rewarded video ad setup for one user in one protobuf-net message. It holds two
 * app-level strings, a user id string, bucket and condition group ids, a list of view limiters,
 * and two dictionaries of reward sequences and placements. Placement entries in this namespace
 * carry bucket, placement and sequence ids, and each sequence carries its own sequence id, which
 * is how a placement leads to its rewards. The strings and ints are required and start empty or
 * zero. The dictionaries are optional and start null.
 */
namespace Belsavel
{
  namespace RewardedVideoAds
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardedVideoAdsConfigMessage")]
    public partial class RewardedVideoAdsConfigMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required strings start as empty strings rather than null, so a fresh instance has a value
      /// ready to write for each.
      /// </summary>
      private string _appId = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"appId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appId
      {
        get { return _appId; }
        set { _appId = value; }
      }

      private string _clientSecurityToken = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"clientSecurityToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string clientSecurityToken
      {
        get { return _clientSecurityToken; }
        set { _clientSecurityToken = value; }
      }

      private string _userId = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string userId
      {
        get { return _userId; }
        set { _userId = value; }
      }

      private int _bucketId = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bucketId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bucketId
      {
        get { return _bucketId; }
        set { _bucketId = value; }
      }

      private int _conditionGroupId = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"conditionGroupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int conditionGroupId
      {
        get { return _conditionGroupId; }
        set { _conditionGroupId = value; }
      }

      /// <summary>
      /// This is a repeated field: each limiter is written under tag 6 in list order, and an empty
      /// list writes nothing. The list is created up front so callers can add to it without a null
      /// check. protobuf-net appends items it reads to whatever the list already holds, so read
      /// into a fresh instance.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage> _limiter = new global::System.Collections.Generic.List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage>();
      [global::ProtoBuf.ProtoMember(6, Name=@"limiter", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage> limiter
      {
        get { return _limiter; }
        set { _limiter = value; }
      }

      private global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage _sequences = null;
      /// <summary>
      /// Both dictionaries stay null when the sender omits them. Code that walks from placements to
      /// sequences must check each one for null first.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sequences", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage sequences
      {
        get { return _sequences; }
        set { _sequences = value; }
      }

      private global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage _placements = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"placements", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage placements
      {
        get { return _placements; }
        set { _placements = value; }
      }

    }

  }
}
