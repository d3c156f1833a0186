/*
 * Stores one craft's id and state. The state goes on the wire as a plain int under tag 2, and a
 * typed UserGlobalCraftState view over it serves callers and the two finished-state checks.
 */
namespace Belsavel
{
  namespace GlobalCraftQueue
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserGlobalCraftStateMessage")]
    public partial class UserGlobalCraftStateMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      public UserGlobalCraftStateMessage()
      {
      }

      public UserGlobalCraftStateMessage(int craftId)
      {
        this.craftId = craftId;
      }

      private int _craftId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"craftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int craftId
      {
        get { return _craftId; }
        set { _craftId = value; }
      }

      private int __state = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int _state
      {
        get { return __state; }
        set { __state = value; }
      }

      /// <summary>
      /// Casts both ways without validation, so an int that matches no enum member still
      /// round-trips unchanged.
      /// </summary>
      public global::Belsavel.GlobalCraftQueue.UserGlobalCraftState state
      {
        get { return (global::Belsavel.GlobalCraftQueue.UserGlobalCraftState)_state; }
        set { _state = (int)value; }
      }

      /// <summary>
      /// True for both Completed and Fertilized, so IsFertilized picks out a subset of what this
      /// accepts.
      /// </summary>
      public bool IsInFinishedState()
      {
        return state == global::Belsavel.GlobalCraftQueue.UserGlobalCraftState.Completed || state == global::Belsavel.GlobalCraftQueue.UserGlobalCraftState.Fertilized;
      }

      public bool IsFertilized()
      {
        return state == global::Belsavel.GlobalCraftQueue.UserGlobalCraftState.Fertilized;
      }

    }

  }
}
