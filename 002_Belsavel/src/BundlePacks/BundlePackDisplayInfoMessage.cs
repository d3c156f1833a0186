/*
 * Describes how a bundle pack is shown to the player: a title, an icon, a discount, the original
 * and single-unit product ids, timer settings and the items to feature. It arrives as the optional
 * displayInfo of BundlePackMessage. Every scalar field is required and every string starts as an
 * empty string, so a freshly built instance has a value for each field even if nothing was
 * assigned.
 */
namespace Belsavel
{
  namespace BundlePacks
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BundlePackDisplayInfoMessage")]
    public partial class BundlePackDisplayInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _title = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string title
      {
        get { return _title; }
        set { _title = value; }
      }

      /// <summary>
      /// Written as a plain varint like every TwosComplement field here, so a negative value would
      /// take ten bytes on the wire.
      /// </summary>
      private int _countdownTimerThreshold = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"countdownTimerThreshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int countdownTimerThreshold
      {
        get { return _countdownTimerThreshold; }
        set { _countdownTimerThreshold = value; }
      }

      private int _discount = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int discount
      {
        get { return _discount; }
        set { _discount = value; }
      }

      /// <summary>
      /// Strings start empty instead of null, so a message whose strings were never assigned still
      /// has a value to write for each of them.
      /// </summary>
      private string _originalSuffixId = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"originalSuffixId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string originalSuffixId
      {
        get { return _originalSuffixId; }
        set { _originalSuffixId = value; }
      }

      private string _iconImage = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"iconImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string iconImage
      {
        get { return _iconImage; }
        set { _iconImage = value; }
      }

      /// <summary>
      /// FixedSize stores the double in eight bytes, which is the standard protobuf encoding for a
      /// double.
      /// </summary>
      private double _originalPrice = default(double);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"originalPrice", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public double originalPrice
      {
        get { return _originalPrice; }
        set { _originalPrice = value; }
      }

      /// <summary>
      /// The wire identifies this value by field number 7. Renaming the property leaves the encoded
      /// data unchanged, but changing the number breaks compatibility with data already written.
      /// </summary>
      private string _oneDollarProducSuffixId = "";
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"oneDollarProducSuffixId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string oneDollarProducSuffixId
      {
        get { return _oneDollarProducSuffixId; }
        set { _oneDollarProducSuffixId = value; }
      }

      /// <summary>
      /// hideTimer and labelInPlaceOfTimer are two separate required fields. Nothing here ties the
      /// label to the flag, so both are written whatever their values.
      /// </summary>
      private bool _hideTimer = default(bool);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hideTimer", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hideTimer
      {
        get { return _hideTimer; }
        set { _hideTimer = value; }
      }

      private string _labelInPlaceOfTimer = "";
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"labelInPlaceOfTimer", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string labelInPlaceOfTimer
      {
        get { return _labelInPlaceOfTimer; }
        set { _labelInPlaceOfTimer = value; }
      }

      private string _oldProduct = "";
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"oldProduct", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string oldProduct
      {
        get { return _oldProduct; }
        set { _oldProduct = value; }
      }

      private string _oneDollarProductId = "";
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"oneDollarProductId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string oneDollarProductId
      {
        get { return _oneDollarProductId; }
        set { _oneDollarProductId = value; }
      }

      /// <summary>
      /// Starts as an empty list, not null, so it can be iterated without a check. When it holds no
      /// ids, nothing is written for field 12, and on reading, entries are added to this list.
      /// </summary>
      private global::System.Collections.Generic.List<int> _featuredItemIds = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(12, Name=@"featuredItemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> featuredItemIds
      {
        get { return _featuredItemIds; }
        set { _featuredItemIds = value; }
      }

    }

  }
}
