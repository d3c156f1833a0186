/*
 * An order's reward as three required int counts: coins, experience and favor.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SingleOrderRewardMessage")]
    public partial class SingleOrderRewardMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// All three counts start at 0 and are written even at 0; a negative count takes ten bytes as
      /// a varint.
      /// </summary>
      private int _coinCount = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"coinCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int coinCount
      {
        get { return _coinCount; }
        set { _coinCount = value; }
      }

      private int _expCount = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"expCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expCount
      {
        get { return _expCount; }
        set { _expCount = value; }
      }

      private int _favorCount = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"favorCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCount
      {
        get { return _favorCount; }
        set { _favorCount = value; }
      }

    }

  }
}
