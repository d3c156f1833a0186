/*
 * Records progress on one expansion: a required id, a long time value and an int state, all always
 * written. ExpansionState and IsComplete read and write that same state int as an enum, so they
 * add no data of their own to the wire.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserExpansionMessage")]
    public partial class UserExpansionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      public UserExpansionMessage()
      {
      }

      /// <summary>
      /// Leaves state at 0, which ExpansionState reads as NOT_STARTED.
      /// </summary>
      public UserExpansionMessage(int expansionId, long matureTime)
      {
        this.expansionId = expansionId;
        this.matureTime = matureTime;
      }

      private int _expansionId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"expansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionId
      {
        get { return _expansionId; }
        set { _expansionId = value; }
      }

      private long _matureTime = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"matureTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long matureTime
      {
        get { return _matureTime; }
        set { _matureTime = value; }
      }

      private int _state = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int state
      {
        get { return _state; }
        set { _state = value; }
      }

      /// <summary>
      /// Casts without checking, so a received state of 7 gives an enum value outside the three
      /// names, and IsComplete then returns false.
      /// </summary>
      public UserExpansionState ExpansionState
      {
        get { return (UserExpansionState)state; }
        set { state = (int)value; }
      }

      public bool IsComplete()
      {
        return ExpansionState == UserExpansionState.COMPLETE;
      }

      public enum UserExpansionState
      {
        NOT_STARTED = 0,
        PURCHASED = 1,
        COMPLETE = 2
      }

    }

  }
}
