/*
 * Describes a currency: its id, a display name and a display image reference, all required at tags
 * 1 to 3. GameCurrencyListMessage collects these.
 */
namespace Belsavel
{
  namespace Currency
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameCurrencyMessage")]
    public partial class GameCurrencyMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _currencyId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"currencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int currencyId
      {
        get { return _currencyId; }
        set { _currencyId = value; }
      }

      /// <summary>
      /// name and displayImage start as empty strings rather than null, so unless a caller sets
      /// null, the required string fields have a value to encode.
      /// </summary>
      private string _name = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      private string _displayImage = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"displayImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string displayImage
      {
        get { return _displayImage; }
        set { _displayImage = value; }
      }

    }

  }
}
