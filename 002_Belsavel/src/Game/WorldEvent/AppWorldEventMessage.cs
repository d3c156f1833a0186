/*
 * Game-side view of a world event. It wraps the shared WorldEventMessage and adds a resource buy
 * count and favor cost, a badging map and two image names. The badging map is keyed by string, and
 * each value is an AppWorldEventBadgingInfoArrayMessage, so a badge is read by going from the map
 * to the array's data and then to the entry.
 */
namespace Belsavel
{
  namespace Game.WorldEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppWorldEventMessage")]
    public partial class AppWorldEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until set and left out of the output while null, so code that reads the base event
      /// must handle its absence.
      /// </summary>
      private global::Belsavel.WorldEvent.WorldEventMessage _baseWorldEvent = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseWorldEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.WorldEvent.WorldEventMessage baseWorldEvent
      {
        get { return _baseWorldEvent; }
        set { _baseWorldEvent = value; }
      }

      /// <summary>
      /// Both resource buy fields are required ints and are written even when they are 0.
      /// </summary>
      private int _resourceBuyCount = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resourceBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int resourceBuyCount
      {
        get { return _resourceBuyCount; }
        set { _resourceBuyCount = value; }
      }

      private int _resourceBuyFavorCost = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"resourceBuyFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int resourceBuyFavorCost
      {
        get { return _resourceBuyFavorCost; }
        set { _resourceBuyFavorCost = value; }
      }

      /// <summary>
      /// Null by default; when the map is present, its arrays can still hold null data, so both
      /// levels need a null check.
      /// </summary>
      private global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage _badgingMapMessage = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"badgingMapMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage badgingMapMessage
      {
        get { return _badgingMapMessage; }
        set { _badgingMapMessage = value; }
      }

      /// <summary>
      /// Only the image names are carried, and null means no name was sent.
      /// </summary>
      private string _badgeImageName = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"badgeImageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string badgeImageName
      {
        get { return _badgeImageName; }
        set { _badgeImageName = value; }
      }

      private string _hudBackgroundImageName = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hudBackgroundImageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string hudBackgroundImageName
      {
        get { return _hudBackgroundImageName; }
        set { _hudBackgroundImageName = value; }
      }

    }

  }
}
