/*
 * Extends a shared EntityMessage with a global craft queue id and a name, serialized by
 * protobuf-net under tags 1 to 3. The base entity is set through _baseEntity and read through
 * BaseEntity, and both are backed by one field.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppEntityMessage")]
    public partial class AppEntityMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Items.IEntityMessage
    {
      private global::Belsavel.Items.EntityMessage __baseEntity = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseEntity", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.EntityMessage _baseEntity
      {
        get { return __baseEntity; }
        set { __baseEntity = value; }
      }

      private int _globalCraftQueueId = default(int);
      /// <summary>
      /// This is required, so a zero id is still written; nothing here checks that the id refers to
      /// an existing queue.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"globalCraftQueueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int globalCraftQueueId
      {
        get { return _globalCraftQueueId; }
        set { _globalCraftQueueId = value; }
      }

      private string _name = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      public global::Belsavel.Items.EntityMessage BaseEntity
      {
        get { return __baseEntity; }
      }

    }

  }
}
