/*
 * Defines a protobuf-net contract with a nested last-seen record, field 1, and a daily count,
 * field 2.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserProgressionHintCacheMessage")]
    public partial class UserProgressionHintCacheMessage
    {
      /// <summary>
      /// Starts null, and the writer leaves field 1 out while it stays null.
      /// </summary>
      private UserResponseTextLastSeen _userResponseTextLastSeen = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userResponseTextLastSeen", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public UserResponseTextLastSeen userResponseTextLastSeen
      {
        get { return _userResponseTextLastSeen; }
        set { _userResponseTextLastSeen = value; }
      }

      /// <summary>
      /// A plain varint int starting at 0 and always written.
      /// </summary>
      private int _dailySeenCount = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dailySeenCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int dailySeenCount
      {
        get { return _dailySeenCount; }
        set { _dailySeenCount = value; }
      }

    }

  }
}
