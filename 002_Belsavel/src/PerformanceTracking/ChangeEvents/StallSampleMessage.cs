/*
 * Summarises stalls in a sample as four required fields: a count plus the average, maximum and
 * standard deviation.
 */
namespace Belsavel
{
  namespace PerformanceTracking.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallSampleMessage")]
    public partial class StallSampleMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// The count is an int varint, while the three statistics are floats, so a derived value such
      /// as an average of 2.5 keeps its fraction.
      /// </summary>
      private int _stalls = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"stalls", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int stalls
      {
        get { return _stalls; }
        set { _stalls = value; }
      }

      private float _stallsAvg = default(float);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stallsAvg", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float stallsAvg
      {
        get { return _stallsAvg; }
        set { _stallsAvg = value; }
      }

      /// <summary>
      /// A float at tag 3 even though stalls is an int; nothing here requires stallsMax to be at
      /// least stallsAvg.
      /// </summary>
      private float _stallsMax = default(float);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"stallsMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float stallsMax
      {
        get { return _stallsMax; }
        set { _stallsMax = value; }
      }

      /// <summary>
      /// Takes four bytes on the wire regardless of value because of FixedSize.
      /// </summary>
      private float _stallsStdDeviation = default(float);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"stallsStdDeviation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float stallsStdDeviation
      {
        get { return _stallsStdDeviation; }
        set { _stallsStdDeviation = value; }
      }

    }

  }
}
