/*
 * Summarises frame rate over a sample: average, standard deviation and minimum as required 32-bit
 * floats, plus three optional bucket arrays.
 */
namespace Belsavel
{
  namespace PerformanceTracking.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FPSSampleMessage")]
    public partial class FPSSampleMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// FixedSize makes each float a fixed four bytes after its tag, whatever the value.
      /// </summary>
      private float _fpsAvg = default(float);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fpsAvg", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float fpsAvg
      {
        get { return _fpsAvg; }
        set { _fpsAvg = value; }
      }

      private float _fpsStdDeviation = default(float);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fpsStdDeviation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float fpsStdDeviation
      {
        get { return _fpsStdDeviation; }
        set { _fpsStdDeviation = value; }
      }

      private float _fpsMin = default(float);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fpsMin", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float fpsMin
      {
        get { return _fpsMin; }
        set { _fpsMin = value; }
      }

      /// <summary>
      /// Null until assigned and left out of the output while null, so readers must check for null
      /// before indexing.
      /// </summary>
      private int[] _fpsBuckets = null;
      [global::ProtoBuf.ProtoMember(4, Name=@"fpsBuckets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] fpsBuckets
      {
        get { return _fpsBuckets; }
        set { _fpsBuckets = value; }
      }

      /// <summary>
      /// Nothing here keeps the three bucket arrays the same length, so code that pairs them by
      /// index has to compare lengths first. Each element is written with its own tag, so five
      /// buckets cost five tag bytes plus the values.
      /// </summary>
      private int[] _fpsBucketCounts = null;
      [global::ProtoBuf.ProtoMember(5, Name=@"fpsBucketCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] fpsBucketCounts
      {
        get { return _fpsBucketCounts; }
        set { _fpsBucketCounts = value; }
      }

      private float[] _fpsBucketTimes = null;
      [global::ProtoBuf.ProtoMember(6, Name=@"fpsBucketTimes", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float[] fpsBucketTimes
      {
        get { return _fpsBucketTimes; }
        set { _fpsBucketTimes = value; }
      }

    }

  }
}
