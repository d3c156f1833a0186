/*
 * A loot pool named by a required dropKey that lists its drops in two ways: an object array at tag
 * 2 and an int id array at tag 3.
 */
namespace Belsavel
{
  namespace Loot
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LootPoolMessage")]
    public partial class LootPoolMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _dropKey = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dropKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string dropKey
      {
        get { return _dropKey; }
        set { _dropKey = value; }
      }

      /// <summary>
      /// Typed as plain object, so nothing in this class gives its elements a shape; it stays null
      /// unless assigned.
      /// </summary>
      private object[] _lootDropsDeprecated = null;
      [global::ProtoBuf.ProtoMember(2, Name=@"lootDropsDeprecated", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public object[] lootDropsDeprecated
      {
        get { return _lootDropsDeprecated; }
        set { _lootDropsDeprecated = value; }
      }

      /// <summary>
      /// Repeated ints at tag 3, one varint per element; left null after reading when the pool sent
      /// no ids.
      /// </summary>
      private int[] _lootDropIds = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"lootDropIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] lootDropIds
      {
        get { return _lootDropIds; }
        set { _lootDropIds = value; }
      }

    }

  }
}
