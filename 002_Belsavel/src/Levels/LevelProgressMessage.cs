/*
 * Holds two required integers per level result, and both are written even when 0, so a level with
 * no score and no stars still sends both fields. Unlike most messages here, it does not derive
 * from ProtobufMessage and only implements ILevelProgressMessage.
 */
namespace Belsavel
{
  namespace Levels
  {
    /// <summary>
    /// A player's result on one level, keyed by level id in LevelProgressDictionaryMessage: 1
    /// score, 2 stars.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelProgressMessage")]
    public partial class LevelProgressMessage : ILevelProgressMessage
    {
      private int _score = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int score
      {
        get { return _score; }
        set { _score = value; }
      }

      private int _stars = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int stars
      {
        get { return _stars; }
        set { _stars = value; }
      }

    }

  }
}
