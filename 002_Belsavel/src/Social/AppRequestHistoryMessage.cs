/*
 * Holds a request count and a timestamp as two required fields, both written even when zero.
 */
namespace Belsavel
{
  namespace Social
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRequestHistoryMessage")]
    public partial class AppRequestHistoryMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required, so a count of zero is still written as a key byte plus one value byte.
      /// </summary>
      private int _numOfRequests = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"numOfRequests", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numOfRequests
      {
        get { return _numOfRequests; }
        set { _numOfRequests = value; }
      }

      /// <summary>
      /// Stored as a 64-bit varint, so 1,000,000 takes three bytes, zero takes one, and a negative
      /// value takes ten.
      /// </summary>
      private long _latestTimestamp = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"latestTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long latestTimestamp
      {
        get { return _latestTimestamp; }
        set { _latestTimestamp = value; }
      }

    }

  }
}
