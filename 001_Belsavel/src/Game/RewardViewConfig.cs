/*
 * Bundles a prefab name, an image URL and amount text for a reward.
 */
namespace Belsavel.Game
{
    public struct RewardViewConfig
    {
        public string rewardPrefabName;
        public string rewardImageURL;
        public string rewardAmountText;
    }
}
