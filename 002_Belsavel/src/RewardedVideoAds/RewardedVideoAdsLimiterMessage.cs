/*
 * Pairs a video count with a number of seconds, both required ints under tags 1 and 2. The config
 * message carries a list of these limiters.
 */
namespace Belsavel
{
  namespace RewardedVideoAds
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardedVideoAdsLimiterMessage")]
    public partial class RewardedVideoAdsLimiterMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _videos = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"videos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int videos
      {
        get { return _videos; }
        set { _videos = value; }
      }

      private int _seconds = default(int);
      /// <summary>
      /// Zero is still written because the field is required, so a limiter of 0 videos over 0
      /// seconds survives a round trip unchanged.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int seconds
      {
        get { return _seconds; }
        set { _seconds = value; }
      }

    }

  }
}
