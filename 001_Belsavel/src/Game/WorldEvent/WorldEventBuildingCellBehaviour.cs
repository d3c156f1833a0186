/*
 * Handles taps on the world-event building. It opens the event dialog when the world event is both
 * visible and active, otherwise the coming-soon dialog, and plays the tap sound either way. When
 * no event is active at Awake, it pre-pools one instance of the coming-soon dialog prefab, with a
 * pool limit of 5.
 */
using UnityEngine;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.CellBoard;
using Belsavel.UI;

namespace Belsavel.Game.WorldEvent
{
    [RequireComponent(typeof(TappableObject))]
    [RequireComponent(typeof(Cell))]
    public class WorldEventBuildingCellBehaviour : UnityEngine.MonoBehaviour
    {
        void Awake()
        {
            var worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
            if (!worldEventManager.IsActive)
            {
                PrefabPooler.PoolPrefab(WorldEventComingSoonViewController.prefabName, 1, callback: null, objectPoolLimit: 5);
            }
        }

        void OnObjectTapEnded(TappableObject tappableObject)
        {
            var worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
            // Visible but inactive, or active but not visible, both fall through to the
            // coming-soon dialog.
            if (worldEventManager.IsVisible
                && worldEventManager.IsActive)
            {
                WorldEventViewController eventViewController = new WorldEventViewController();
                WorldEventViewController.Present(eventViewController, ViewPresentation.Immediate);
            }
            else
            {
                ShowNoActiveWorldEventDialog();
            }
            
            AudioController.Instance.PlaySFXForAction("buttonTap");
        }
        
        void ShowNoActiveWorldEventDialog()
        {
            WorldEventComingSoonViewController worldEventComingSoonViewController = new WorldEventComingSoonViewController();
            WorldEventComingSoonViewController.Present(
                worldEventComingSoonViewController, 
                ViewPresentation.Immediate);
        }
    }
}
