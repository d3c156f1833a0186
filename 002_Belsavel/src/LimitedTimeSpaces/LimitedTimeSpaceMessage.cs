/*
 * Describes a limited-time space: an id, start and end times held as 64-bit longs, a minimum
 * level, a background prefab name and an optional server-side position. The scalar fields are
 * required and always written; only the position is optional.
 */
namespace Belsavel
{
  namespace LimitedTimeSpaces
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LimitedTimeSpaceMessage")]
    public partial class LimitedTimeSpaceMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// This is a long, whereas the other timed messages in this program use int, so values beyond
      /// the 32-bit range fit. Copying startTime or endTime into an int would truncate them.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private long _endTime = default(long);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      private string _backgroundPrefabName = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"backgroundPrefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string backgroundPrefabName
      {
        get { return _backgroundPrefabName; }
        set { _backgroundPrefabName = value; }
      }

      /// <summary>
      /// Starts null and is skipped on the wire until assigned, so readers must handle a space with
      /// no position. Vector3Message is referenced from the global namespace.
      /// </summary>
      private global::Vector3Message _backgroundServerPosition = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"backgroundServerPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Vector3Message backgroundServerPosition
      {
        get { return _backgroundServerPosition; }
        set { _backgroundServerPosition = value; }
      }

    }

  }
}
