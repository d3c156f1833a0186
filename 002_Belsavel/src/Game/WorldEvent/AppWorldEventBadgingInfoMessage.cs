/*
 * One badging entry for a world event, naming an item, a secondary item and a category pair. All
 * four fields are required ints, so each one is written even when it is 0.
 */
namespace Belsavel
{
  namespace Game.WorldEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppWorldEventBadgingInfoMessage")]
    public partial class AppWorldEventBadgingInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Tag numbers, not property names, identify these values in the encoded data, so the numbers
      /// must stay fixed.
      /// </summary>
      private int _ItemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int ItemId
      {
        get { return _ItemId; }
        set { _ItemId = value; }
      }

      private int _SecondaryItemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SecondaryItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int SecondaryItemId
      {
        get { return _SecondaryItemId; }
        set { _SecondaryItemId = value; }
      }

      /// <summary>
      /// Category and SubCategory are plain ints; no enum limits their range, so any int value is
      /// stored and written.
      /// </summary>
      private int _Category = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int Category
      {
        get { return _Category; }
        set { _Category = value; }
      }

      private int _SubCategory = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SubCategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int SubCategory
      {
        get { return _SubCategory; }
        set { _SubCategory = value; }
      }

    }

  }
}
