/*
 * Bundles a display name with the level needed, as two plain fields.
 */
namespace Belsavel.Game
{
    public struct RawGoodsLockedSliderViewConfig
    {
        public string Name;
        public int LevelNeeded;
    }
}
