/*
 * Cache of when each progression hint was last seen, keyed by an int id with long times, plus a
 * daily seen count.
 */
namespace Belsavel
{
  namespace Game
  {
    public partial class UserProgressionHintCacheMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      public UserProgressionHintCacheMessage() {}

      public UserProgressionHintCacheMessage(global::System.Collections.Generic.Dictionary<int, long> userResponseTextLastSeen, int dailySeenCount)
      {
        // The dictionary is wrapped in a UserResponseTextLastSeen instance rather than stored
        // directly.
        _userResponseTextLastSeen = new UserResponseTextLastSeen(userResponseTextLastSeen);
        _dailySeenCount = dailySeenCount;
      }

      /// <summary>
      /// The last time each hint was seen, by hint id; empty when none was saved.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, long> GetUserResponseTextLastSeenDictionary()
      {
        if (_userResponseTextLastSeen == null || _userResponseTextLastSeen.data == null)
        {
          // A new dictionary on each call that is not stored in the message, so entries added to
          // it are lost.
          return new global::System.Collections.Generic.Dictionary<int, long>();
        }
        return _userResponseTextLastSeen.data;
      }

    }

  }
}
