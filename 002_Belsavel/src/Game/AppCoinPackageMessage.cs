/*
 * Wraps a base CoinPackageMessage with a prefab name and a multiplier for protobuf-net.
 * BasePackage and Multiplier return the same stored values read-only.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppCoinPackageMessage")]
    public partial class AppCoinPackageMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.CurrencyShop.ICoinPackageMessage
    {
      /// <summary>
      /// Null by default, so BasePackage is null for a message lacking tag 1.
      /// </summary>
      private global::Belsavel.CurrencyShop.CoinPackageMessage __basePackage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basePackage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CurrencyShop.CoinPackageMessage _basePackage
      {
        get { return __basePackage; }
        set { __basePackage = value; }
      }

      private string __prefabName = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string _prefabName
      {
        get { return __prefabName; }
        set { __prefabName = value; }
      }

      private double __multiplier = default(double);
      /// <summary>
      /// FixedSize makes the double a fixed 64-bit value: key 0x19 (3 &lt;&lt; 3 | 1) plus eight
      /// bytes, nine in all. It is written even for 0.0 because it is required.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"multiplier", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public double _multiplier
      {
        get { return __multiplier; }
        set { __multiplier = value; }
      }

      public double Multiplier
      {
        get { return __multiplier; }
      }

      public global::Belsavel.CurrencyShop.CoinPackageMessage BasePackage
      {
        get { return __basePackage; }
      }

    }

  }
}
