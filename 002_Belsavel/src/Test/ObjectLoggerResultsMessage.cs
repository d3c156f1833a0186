/*
 * Reports six object and update counters as required int fields under tags 1 to 6. Every field is
 * written even at zero, and each tag fits a one-byte key, so an all-zero instance serializes to 12
 * bytes: six keys plus six single-byte zeros.
 */
namespace Belsavel
{
  namespace Test
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjectLoggerResultsMessage")]
    public partial class ObjectLoggerResultsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Counts above 127 need a second varint byte; 1,000 game objects encode as two bytes plus
      /// the key.
      /// </summary>
      private int _numGameObjects = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"numGameObjects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numGameObjects
      {
        get { return _numGameObjects; }
        set { _numGameObjects = value; }
      }

      private int _numRunningAnimations = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"numRunningAnimations", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numRunningAnimations
      {
        get { return _numRunningAnimations; }
        set { _numRunningAnimations = value; }
      }

      private int _numMeshRenderers = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"numMeshRenderers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numMeshRenderers
      {
        get { return _numMeshRenderers; }
        set { _numMeshRenderers = value; }
      }

      /// <summary>
      /// Nothing here relates these counters to each other; each is set independently by whatever
      /// fills the message.
      /// </summary>
      private int _numSpriteRenderers = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"numSpriteRenderers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numSpriteRenderers
      {
        get { return _numSpriteRenderers; }
        set { _numSpriteRenderers = value; }
      }

      /// <summary>
      /// numUpdates and numFixedUpdates sit at tags 5 and 6. A new counter should take a new tag
      /// rather than reuse one, since readers match fields by tag.
      /// </summary>
      private int _numUpdates = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"numUpdates", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numUpdates
      {
        get { return _numUpdates; }
        set { _numUpdates = value; }
      }

      private int _numFixedUpdates = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"numFixedUpdates", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numFixedUpdates
      {
        get { return _numFixedUpdates; }
        set { _numFixedUpdates = value; }
      }

    }

  }
}
