/*
 * Defines one bundle pack offer as exchanged with protobuf-net. It holds a type string, bundle and
 * product ids, a time window given by start, end and duration, level bounds, a cooldown, two flag
 * words, the items it contains, and two optional nested messages for display and purchase
 * criteria. BundlePacksDictionaryMessage maps int keys to these, and BundlePacksInfoMessage
 * carries that dictionary next to the user's current pack. The nested messages start null and are
 * written only when set, while the content list starts empty.
 */
namespace Belsavel
{
  namespace BundlePacks
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BundlePackMessage")]
    public partial class BundlePackMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _type = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string type
      {
        get { return _type; }
        set { _type = value; }
      }

      private int _bundleId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bundleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bundleId
      {
        get { return _bundleId; }
        set { _bundleId = value; }
      }

      private string _productId = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string productId
      {
        get { return _productId; }
        set { _productId = value; }
      }

      /// <summary>
      /// startTime, endTime, duration and cooldown are longs written as varints. Nothing in this
      /// class checks that endTime comes after startTime or that duration matches their difference.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private long _endTime = default(long);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      /// <summary>
      /// Optional and null by default, so code reading a pack must check for null before using any
      /// display field.
      /// </summary>
      private global::Belsavel.BundlePacks.BundlePackDisplayInfoMessage _displayInfo = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"displayInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.BundlePacks.BundlePackDisplayInfoMessage displayInfo
      {
        get { return _displayInfo; }
        set { _displayInfo = value; }
      }

      private long _duration = default(long);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long duration
      {
        get { return _duration; }
        set { _duration = value; }
      }

      /// <summary>
      /// Each BundlePackContentMessage is written as its own length-prefixed field-8 entry, in list
      /// order. An empty list writes nothing.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.BundlePacks.BundlePackContentMessage> _content = new global::System.Collections.Generic.List<global::Belsavel.BundlePacks.BundlePackContentMessage>();
      [global::ProtoBuf.ProtoMember(8, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.BundlePacks.BundlePackContentMessage> content
      {
        get { return _content; }
        set { _content = value; }
      }

      /// <summary>
      /// minLevel and maxLevel are separate ints, and nothing here keeps minLevel at or below
      /// maxLevel.
      /// </summary>
      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      private int _maxLevel = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxLevel
      {
        get { return _maxLevel; }
        set { _maxLevel = value; }
      }

      private long _cooldown = default(long);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long cooldown
      {
        get { return _cooldown; }
        set { _cooldown = value; }
      }

      /// <summary>
      /// Optional like displayInfo. A null criteria is left out of the encoded message.
      /// </summary>
      private global::Belsavel.BundlePacks.BundlePackCriteriaMessage _criteria = null;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"criteria", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.BundlePacks.BundlePackCriteriaMessage criteria
      {
        get { return _criteria; }
        set { _criteria = value; }
      }

      /// <summary>
      /// flags and triggerFlags are raw int bit sets whose bits are not named in this class. Both
      /// are written even when zero.
      /// </summary>
      private int _flags = default(int);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flags
      {
        get { return _flags; }
        set { _flags = value; }
      }

      private int _triggerFlags = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"triggerFlags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int triggerFlags
      {
        get { return _triggerFlags; }
        set { _triggerFlags = value; }
      }

    }

  }
}
