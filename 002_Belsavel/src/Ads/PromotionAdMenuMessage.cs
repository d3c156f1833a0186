/*
 * A protobuf-net message for the promotion menu: the repeated menu items plus the settings that go
 * with them. The items are repeated field 1 and the frames are repeated field 4; both arrays
 * default to null. The repeat delay (tag 2) and the frame interval (tag 3) are required and always
 * written.
 */
namespace Belsavel
{
  namespace Ads
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PromotionAdMenuMessage")]
    public partial class PromotionAdMenuMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Ads.PromotionAdMenuItemMessage[] _ads = null;
      [global::ProtoBuf.ProtoMember(1, Name=@"ads", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Ads.PromotionAdMenuItemMessage[] ads
      {
        get { return _ads; }
        set { _ads = value; }
      }

      /// <summary>
      /// An int varint; its unit is not fixed by this message.
      /// </summary>
      private int _animationRepeatDelay = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"animationRepeatDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int animationRepeatDelay
      {
        get { return _animationRepeatDelay; }
        set { _animationRepeatDelay = value; }
      }

      /// <summary>
      /// FixedSize, so this float always takes four bytes on the wire.
      /// </summary>
      private float _nextFrameInterval = default(float);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"nextFrameInterval", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float nextFrameInterval
      {
        get { return _nextFrameInterval; }
        set { _nextFrameInterval = value; }
      }

      /// <summary>
      /// A repeated string field that is null, not empty, when nothing has been set or read.
      /// </summary>
      private string[] _animationFrames = null;
      [global::ProtoBuf.ProtoMember(4, Name=@"animationFrames", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] animationFrames
      {
        get { return _animationFrames; }
        set { _animationFrames = value; }
      }

    }

  }
}
