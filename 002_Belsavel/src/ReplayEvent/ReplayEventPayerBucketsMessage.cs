/*
 * Carries one bucket's settings as a protobuf-net contract: five ints and one double, tagged 1 to
 * 6. Every field is marked required, so it is always written, even when it holds zero. The class
 * has no logic, and each property reads and writes its backing field directly.
 */
namespace Belsavel
{
  namespace ReplayEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventPayerBucketsMessage")]
    public partial class ReplayEventPayerBucketsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _average = default(int);
      /// <summary>
      /// Tag numbers are the wire identity, so renumbering or reusing one breaks reading of data
      /// written before. TwosComplement stores ints as plain varints, so a negative value such as
      /// -1 takes ten bytes rather than one.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"average", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int average
      {
        get { return _average; }
        set { _average = value; }
      }

      private int _spread = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"spread", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int spread
      {
        get { return _spread; }
        set { _spread = value; }
      }

      private double _probability = default(double);
      /// <summary>
      /// FixedSize writes the double as eight raw bytes, so 0.25 and 0.0 cost the same. Because the
      /// field is required, a zero probability is still sent rather than dropped.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"probability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public double probability
      {
        get { return _probability; }
        set { _probability = value; }
      }

      private int _w2eCap = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"w2eCap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int w2eCap
      {
        get { return _w2eCap; }
        set { _w2eCap = value; }
      }

      private int _winMultiplier = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"winMultiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int winMultiplier
      {
        get { return _winMultiplier; }
        set { _winMultiplier = value; }
      }

      private int _loseMultiplier = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"loseMultiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int loseMultiplier
      {
        get { return _loseMultiplier; }
        set { _loseMultiplier = value; }
      }

    }

  }
}
