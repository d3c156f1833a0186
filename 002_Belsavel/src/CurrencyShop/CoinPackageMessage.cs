/*
 * A coin package entry with an item id, a name and a favor cost, required at tags 1 to 3. Its
 * member names keep a leading underscore on the wire.
 */
namespace Belsavel
{
  namespace CurrencyShop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CoinPackageMessage")]
    public partial class CoinPackageMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.CurrencyShop.ICoinPackageMessage
    {
      /// <summary>
      /// Backing fields use a double underscore, distinct from the single-underscore property
      /// names.
      /// </summary>
      private int __itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"_itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int _itemId
      {
        get { return __itemId; }
        set { __itemId = value; }
      }

      private string __name = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string _name
      {
        get { return __name; }
        set { __name = value; }
      }

      private int __favorCost = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"_favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int _favorCost
      {
        get { return __favorCost; }
        set { __favorCost = value; }
      }

      /// <summary>
      /// Returns the instance itself for ICoinPackageMessage. It has no ProtoMember, so it is never
      /// encoded.
      /// </summary>
      public global::Belsavel.CurrencyShop.CoinPackageMessage BasePackage
      {
        get { return this; }
      }

    }

  }
}
