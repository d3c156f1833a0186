/*
 * Carries one decoration node through protobuf: an integer id and a prefab name, both marked
 * required so they are written even at 0 or "". BaseDecorationNode has no ProtoMember, so it never
 * reaches the wire.
 */
namespace Belsavel
{
  namespace DecorationNodes
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DecorationNodeMessage")]
    public partial class DecorationNodeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DecorationNodes.IDecorationNodeMessage
    {
      private int _nodeId = default(int);
      /// <summary>
      /// Tag 1, not the property name, identifies this value on the wire; changing the number
      /// breaks reading data written under the old one.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int nodeId
      {
        get { return _nodeId; }
        set { _nodeId = value; }
      }

      private string _prefabName = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string prefabName
      {
        get { return _prefabName; }
        set { _prefabName = value; }
      }

      /// <summary>
      /// A plain node is its own base node; wrappers such as AppDecorationNodeMessage return the one
      /// they hold.
      /// </summary>
      public DecorationNodeMessage BaseDecorationNode
      {
        get { return this; }
      }

    }

  }
}
