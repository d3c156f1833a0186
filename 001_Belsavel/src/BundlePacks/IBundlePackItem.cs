/*
 * Read-only description of one bundle pack item: its id, prefab and sprite names, and the label
 * texts shown for it.
 */
namespace Belsavel.BundlePacks
{
    public interface IBundlePackItem
    {
        int ItemId { get; }

        string PrefabName { get; }
        string RewardPrefabName { get; }
        string ImagePrefabName { get; }
        string FallbackSprite { get; }
        string QuantityLabelText { get; }
        string NameLabelText { get; }
    }
}
