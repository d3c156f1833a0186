/*
 * Supplies crate and permit loot drops and a permit thumbnail, and receives calls for the permit
 * intro, prize display, reward collection, a flying permit, collect and close taps, and dismissal.
 */
using Belsavel.Game;
using UnityEngine;

namespace Belsavel.Game
{
    public interface IMasteredBusinessRewardViewDelegate
    {
        BusinessMasteryLootDrops Crates { get; }
        BusinessMasteryLootDrops Permits { get; }
        string                   PermitThumbnail { get; }
        void OnPermitIntroTriggered();
        void ShowPrizes(int crateIndex, Vector3 startPos, GameObject[] rows);
        void TriggerCollectRewardCallback();
        void ShowFlyingPermit(RectTransform rectTransform);
        void OnPermitCollectButtonTapped();
        void OnCloseButtonTapped();
        void Dismiss();
    }
}
