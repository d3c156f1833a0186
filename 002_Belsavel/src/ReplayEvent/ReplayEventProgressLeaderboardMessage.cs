/*
 * Groups three leaderboard user lists as one protobuf-net message: friends, bucketed and hall of
 * fame, under tags 1 to 3. All three share one type, so only the tag tells them apart on the wire.
 * Swapping tag numbers would move users between lists in data already stored or sent.
 */
namespace Belsavel
{
  namespace ReplayEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventProgressLeaderboardMessage")]
    public partial class ReplayEventProgressLeaderboardMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage _friendsList = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage friendsList
      {
        get { return _friendsList; }
        set { _friendsList = value; }
      }

      private global::Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage _bucketedList = null;
      /// <summary>
      /// Like the other two lists, this one starts null and stays null after reading if the sender
      /// omitted it. A list sent with no users reads back as a non-null object, so check for null
      /// separately from checking for emptiness.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bucketedList", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage bucketedList
      {
        get { return _bucketedList; }
        set { _bucketedList = value; }
      }

      private global::Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage _hallOfFameList = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hallOfFameList", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage hallOfFameList
      {
        get { return _hallOfFameList; }
        set { _hallOfFameList = value; }
      }

    }

  }
}
