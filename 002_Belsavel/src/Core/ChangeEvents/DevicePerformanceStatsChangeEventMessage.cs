/*
 * An event carrying four required integer measurements, behind the shared ChangeEventMessage
 * header: average frame rate, its deviation, a zoom level and a sample count. Only the
 * parameterless constructor exists, so all four are set through properties. Any left unset go out
 * as zero, because required fields are always written.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DevicePerformanceStatsChangeEventMessage")]
    public partial class DevicePerformanceStatsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Holds whole numbers only, so a fractional frame rate must be rounded or scaled by the
      /// caller before it is stored here.
      /// </summary>
      private int _averageFrameRate = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"averageFrameRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int averageFrameRate
      {
        get { return _averageFrameRate; }
        set { _averageFrameRate = value; }
      }

      private int _frameRateDeviation = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"frameRateDeviation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int frameRateDeviation
      {
        get { return _frameRateDeviation; }
        set { _frameRateDeviation = value; }
      }

      private int _zoomLevel = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"zoomLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int zoomLevel
      {
        get { return _zoomLevel; }
        set { _zoomLevel = value; }
      }

      private int _numberOfSamples = default(int);
      /// <summary>
      /// Nothing in the class relates numberOfSamples to the other values, and a count of zero is
      /// sent like any other value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"numberOfSamples", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numberOfSamples
      {
        get { return _numberOfSamples; }
        set { _numberOfSamples = value; }
      }

    }

  }
}
