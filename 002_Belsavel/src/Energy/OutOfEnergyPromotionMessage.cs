/*
 * Describes one promotion entry: a priority, image paths for the main, icon and title art, a game
 * name and short name, a points value, and an install url, app id and app handler.
 * OutOfEnergyPromotionDictionaryMessage maps string keys to these. Every field is required, so
 * each is written even at 0 or "".
 */
namespace Belsavel
{
  namespace Energy
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OutOfEnergyPromotionMessage")]
    public partial class OutOfEnergyPromotionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Only held here; this class does no sorting, so whether a higher or lower number wins is up
      /// to the code that compares entries.
      /// </summary>
      private int _priority = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int priority
      {
        get { return _priority; }
        set { _priority = value; }
      }

      /// <summary>
      /// imagePath, iconImage and titleImage start as "", so reading them on a fresh instance never
      /// yields null.
      /// </summary>
      private string _imagePath = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"imagePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string imagePath
      {
        get { return _imagePath; }
        set { _imagePath = value; }
      }

      private string _iconImage = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"iconImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string iconImage
      {
        get { return _iconImage; }
        set { _iconImage = value; }
      }

      private string _titleImage = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"titleImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string titleImage
      {
        get { return _titleImage; }
        set { _titleImage = value; }
      }

      /// <summary>
      /// gameName and shortName are both kept; neither is derived from the other.
      /// </summary>
      private string _gameName = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gameName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string gameName
      {
        get { return _gameName; }
        set { _gameName = value; }
      }

      private string _shortName = "";
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"shortName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string shortName
      {
        get { return _shortName; }
        set { _shortName = value; }
      }

      /// <summary>
      /// A signed int in plain varint form: 0 is still written, and a negative value would take ten
      /// bytes.
      /// </summary>
      private int _points = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int points
      {
        get { return _points; }
        set { _points = value; }
      }

      /// <summary>
      /// installUrl, appId and appHandler are three separate strings, with no check here that they
      /// agree or that any is non-empty.
      /// </summary>
      private string _installUrl = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"installUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string installUrl
      {
        get { return _installUrl; }
        set { _installUrl = value; }
      }

      private string _appId = "";
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"appId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appId
      {
        get { return _appId; }
        set { _appId = value; }
      }

      private string _appHandler = "";
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"appHandler", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appHandler
      {
        get { return _appHandler; }
        set { _appHandler = value; }
      }

    }

  }
}
