/*
 * Wraps a shared user info message together with app-specific fields so protobuf-net can serialize
 * them as one message. It exposes the wrapped part through the read-only UserInfo property that
 * IUserInfoMessage requires.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppUserInfoMessage")]
    public partial class AppUserInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.GameContext.IUserInfoMessage
    {
      private global::Belsavel.Core.GameContext.UserInfoMessage __baseUserInfoMessage = null;
      /// <summary>
      /// Optional and null until set; protobuf-net writes nothing for a null member, so a reader
      /// gets null back.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseUserInfoMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.GameContext.UserInfoMessage _baseUserInfoMessage
      {
        get { return __baseUserInfoMessage; }
        set { __baseUserInfoMessage = value; }
      }

      private long _lastFastSimulationTime = default(long);
      /// <summary>
      /// Required, so the value is written even when it is zero.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lastFastSimulationTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long lastFastSimulationTime
      {
        get { return _lastFastSimulationTime; }
        set { _lastFastSimulationTime = value; }
      }

      private global::Belsavel.Game.UserGlobalCityHallInfoMessage _userGlobalCityHallInfo = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userGlobalCityHallInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.UserGlobalCityHallInfoMessage userGlobalCityHallInfo
      {
        get { return _userGlobalCityHallInfo; }
        set { _userGlobalCityHallInfo = value; }
      }

      /// <summary>
      /// Reads the same backing field as _baseUserInfoMessage, so it returns null whenever that
      /// member was never set.
      /// </summary>
      public global::Belsavel.Core.GameContext.UserInfoMessage UserInfo
      {
        get { return __baseUserInfoMessage; }
      }

    }

  }
}
