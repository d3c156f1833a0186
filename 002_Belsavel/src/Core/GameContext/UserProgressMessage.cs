/*
 * Stores a player's level and experience as two required protobuf fields, both encoded as plain
 * varints. A new instance reads as level 0 with 0 experience until something sets them.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    /// <summary>
    /// The player's progress through the levels: 1 level, 2 experience.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserProgressMessage")]
    public partial class UserProgressMessage
    {
      private int _level = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }

      /// <summary>
      /// Experience is a 64-bit long, so it can grow past 2,147,483,647, the int limit that bounds
      /// level.
      /// </summary>
      private long _experience = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long experience
      {
        get { return _experience; }
        set { _experience = value; }
      }

    }

  }
}
