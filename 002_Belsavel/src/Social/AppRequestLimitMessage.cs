/*
 * Holds three required int settings under tags 1 to 3. All of them are written even at zero, so an
 * all-zero instance serializes to six bytes.
 */
namespace Belsavel
{
  namespace Social
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRequestLimitMessage")]
    public partial class AppRequestLimitMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Nothing here checks ranges; a negative value is accepted and encoded in ten bytes.
      /// </summary>
      private int _maxLimit = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"maxLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxLimit
      {
        get { return _maxLimit; }
        set { _maxLimit = value; }
      }

      private int _cooldown = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cooldown
      {
        get { return _cooldown; }
        set { _cooldown = value; }
      }

      /// <summary>
      /// No unit is attached to cooldown or timeFrame in this type; both travel as bare ints.
      /// </summary>
      private int _timeFrame = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timeFrame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timeFrame
      {
        get { return _timeFrame; }
        set { _timeFrame = value; }
      }

    }

  }
}
