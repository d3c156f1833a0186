/*
 * Snapshot of six scene counters, each a required varint int at tags 1 to 6: total and active game
 * objects, and visible renderers, vertices, materials and shaders.
 */
namespace Belsavel
{
  namespace PerformanceTracking.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PerformanceDiagnosticsMessage")]
    public partial class PerformanceDiagnosticsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required, so a zero is still written, and a reader cannot tell a counter left unset from
      /// one that really counted zero.
      /// </summary>
      private int _gameObjects = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameObjects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int gameObjects
      {
        get { return _gameObjects; }
        set { _gameObjects = value; }
      }

      /// <summary>
      /// Nothing here checks that activeGameObjects stays at or below gameObjects; the two are set
      /// independently.
      /// </summary>
      private int _activeGameObjects = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"activeGameObjects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int activeGameObjects
      {
        get { return _activeGameObjects; }
        set { _activeGameObjects = value; }
      }

      private int _visibleRenderers = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"visibleRenderers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int visibleRenderers
      {
        get { return _visibleRenderers; }
        set { _visibleRenderers = value; }
      }

      /// <summary>
      /// As a varint, 1,200 vertices take two bytes and 300,000 take three; the count cannot exceed
      /// int.MaxValue.
      /// </summary>
      private int _visibleVertices = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"visibleVertices", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int visibleVertices
      {
        get { return _visibleVertices; }
        set { _visibleVertices = value; }
      }

      private int _visibleMaterials = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"visibleMaterials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int visibleMaterials
      {
        get { return _visibleMaterials; }
        set { _visibleMaterials = value; }
      }

      private int _visibleShaders = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"visibleShaders", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int visibleShaders
      {
        get { return _visibleShaders; }
        set { _visibleShaders = value; }
      }

    }

  }
}
