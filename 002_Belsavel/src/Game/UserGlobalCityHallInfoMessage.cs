namespace Belsavel
{
  namespace Game
  {
    public partial class UserGlobalCityHallInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// The values upgradeStatus holds: no upgrade, one under way, one sped up and waiting to be
      /// completed.
      /// </summary>
      public static class UpgradeStatus
      {
        public const int Inactive = 0;
        public const int InProgress = 1;
        public const int Waiting = 2;
      }

    }

  }
}
