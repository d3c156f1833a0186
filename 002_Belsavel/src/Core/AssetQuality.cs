namespace Belsavel
{
  namespace Core
  {
    /// <summary>
    /// INVALID to HIGH are the wire values; Ultra is written only by SharedConstantsMessage.deviceTier.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AssetQuality")]
    public enum AssetQuality
    {
      INVALID = 0,
      LOW = 1,
      MED = 2,
      HIGH = 3,
      ULTRA = 4,

      Undefined = INVALID,
      Low = LOW,
      Medium = MED,
      High = HIGH,
      Ultra = ULTRA
    }

  }
}
