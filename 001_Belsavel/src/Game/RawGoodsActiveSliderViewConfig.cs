/*
 * Bundles name, time left, image URL, quantity and a controller reference for a slider.
 */
namespace Belsavel.Game
{
    public struct RawGoodsActiveSliderViewConfig
    {
        public string Name;
        public long TimeLeft;
        public string ImageUrl;
        public int Quantity;

        public RawGoodsActiveSliderViewController Controller;
    }
}
