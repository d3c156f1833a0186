namespace Belsavel.Game
{
    /// <summary>
    /// Data for the connect-your-account dialog; the reward shows only when showRewards is set.
    /// </summary>
    public struct FBLoginViewConfig
    {
        public FBLoginViewController controller;
        public bool showRewards;
        public int rewardAmount;
    }
}
