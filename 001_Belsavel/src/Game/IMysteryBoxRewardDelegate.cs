/*
 * Supplies an image URL, a quantity and a start position, and receives taps.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface IMysteryBoxRewardDelegate
    {
        string ImageUrl { get; }
        int Quantity { get; }
        Vector3 LootDropStartPos { get; }

        void OnTapped();
    }
}
