/*
 * Pairs an item id with an optional Vector3Message offset as one protobuf-net entry, used as the
 * element type of AppExpansionMessage.AspirationalRewards.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppExpansionAspirationalItemMessage")]
    public partial class AppExpansionAspirationalItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private global::Vector3Message _serverPositionOffset = null;
      /// <summary>
      /// This is optional, so a missing offset deserializes as null and callers must check it
      /// before reading its components.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serverPositionOffset", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Vector3Message serverPositionOffset
      {
        get { return _serverPositionOffset; }
        set { _serverPositionOffset = value; }
      }

    }

  }
}
