/*
 * Container cell with slots: reports its transform, fullness, unlocked slot and item counts,
 * population and mastery stars, accepts cells into slots, exposes its model, and enables or
 * queries game mode.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface IContainerCellBehaviour
    {
        Transform CellTransform { get; }
        bool IsFull { get; }
        int UnlockedSlotsCount { get; }
        int ContainerItemCount { get; }
        int Population { get; }
        int MasteryStars { get; }

        void AddCellItemToSlot(AppCell cell);
        ContainerModel ContainerModel { get; }
        bool IsGameModeActive();
        void EnableGameMode();
    }
}
