/*
 * Describes one entity by id, an archetype prefab name and a list of game object names, and
 * implements IEntityMessage. CellBoardItemMessage carries these in its entities array.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EntityMessage")]
    public partial class EntityMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Items.IEntityMessage
    {
      private int _entityId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int entityId
      {
        get { return _entityId; }
        set { _entityId = value; }
      }

      /// <summary>
      /// Required, so it is written even when left as its empty start.
      /// </summary>
      private string _archetypePrefabName = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"archetypePrefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string archetypePrefabName
      {
        get { return _archetypePrefabName; }
        set { _archetypePrefabName = value; }
      }

      /// <summary>
      /// No IsRequired flag, so it is optional. It starts null, and an empty array reads back as
      /// null as well.
      /// </summary>
      private string[] _gameObjectNamesToCopy = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"gameObjectNamesToCopy", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] gameObjectNamesToCopy
      {
        get { return _gameObjectNamesToCopy; }
        set { _gameObjectNamesToCopy = value; }
      }

    }

  }
}
