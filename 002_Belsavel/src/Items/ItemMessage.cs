/*
 * Carries one item as display data: its id, name, quantity, icon, a label replacement and a bonus
 * amount, with ItemListMessage holding a list of them. All six members are required, so each is
 * written even at zero or as an empty string.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemMessage")]
    public partial class ItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// The three strings start as empty strings, so a fresh message has no null text.
      /// </summary>
      private string _name = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      /// <summary>
      /// Required int. Zero is still written, and a negative quantity passes through unchecked.
      /// </summary>
      private int _quantity = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

      private string _icon = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string icon
      {
        get { return _icon; }
        set { _icon = value; }
      }

      private string _labelReplacement = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"labelReplacement", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string labelReplacement
      {
        get { return _labelReplacement; }
        set { _labelReplacement = value; }
      }

      /// <summary>
      /// Kept separate from quantity, and nothing here adds the two together.
      /// </summary>
      private int _bonusAmount = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bonusAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bonusAmount
      {
        get { return _bonusAmount; }
        set { _bonusAmount = value; }
      }

    }

  }
}
