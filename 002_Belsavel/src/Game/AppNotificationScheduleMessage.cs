/*
 * Carries four required ints for a notification schedule: a start and end time, a maximum
 * notification count and a bucket step, as protobuf-net tags 1 to 4. The class only stores these
 * values and applies none of them.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppNotificationScheduleMessage")]
    public partial class AppNotificationScheduleMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _startTime = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private int _endTime = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      private int _maxNotifications = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxNotifications", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxNotifications
      {
        get { return _maxNotifications; }
        set { _maxNotifications = value; }
      }

      /// <summary>
      /// Stored as given: a zero or negative step is not rejected here, so code that divides or
      /// steps by it has to guard against that.
      /// </summary>
      private int _bucketStep = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bucketStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bucketStep
      {
        get { return _bucketStep; }
        set { _bucketStep = value; }
      }

    }

  }
}
