/*
 * Holds one dialog's display statistics as a protobuf-net message with four required fields at
 * tags 1 to 4: a name, a shown count, and average and maximum times. Either constructor can build
 * it, and the serializer fills it through the properties.
 */
namespace Belsavel
{
  namespace PerformanceTracking.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DialogShowTimeMessage")]
    public partial class DialogShowTimeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Lets the serializer create an empty instance before it sets each field from the stream.
      /// </summary>
      public DialogShowTimeMessage()
      {
      }

      /// <summary>
      /// Assigns through the public properties, so an instance built here serializes exactly like
      /// one filled field by field.
      /// </summary>
      public DialogShowTimeMessage(string name, int shownCount, long avgTime, long maxTime)
      {
        this.name = name;
        this.shownCount = shownCount;
        this.avgTime = avgTime;
        this.maxTime = maxTime;
      }

      private string _name = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      private int _shownCount = default(int);
      /// <summary>
      /// Written as a plain varint, so a count of 300 takes two bytes and any negative count takes
      /// ten.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"shownCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int shownCount
      {
        get { return _shownCount; }
        set { _shownCount = value; }
      }

      private long _avgTime = default(long);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"avgTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long avgTime
      {
        get { return _avgTime; }
        set { _avgTime = value; }
      }

      private long _maxTime = default(long);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"maxTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long maxTime
      {
        get { return _maxTime; }
        set { _maxTime = value; }
      }

    }

  }
}
