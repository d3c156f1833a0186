/*
 * Supplies unlock level and whether it is reached, expansion and confirm-button flags, names,
 * image paths and a prefab, plus dismiss and confirm callbacks.
 */
namespace Belsavel.Game
{
    public interface IRepairOrderSetInfoViewDelegate
    {
        int UnlockLevel { get; }
        bool ReachedLevelRequirement { get; }
        bool HasExpansion { get; }
        bool CanShowConfirmationButton { get; }
        string ItemName { get; }
        string DooberNamePlural { get; }
        string TutorialImagePath { get; }
        string DooberImagePath { get; }
        string ItemImagePath { get; }
        string ItemPrefabName { get; }

        void Dismiss();
        void OnConfirmButtonPressed();
    }
}
