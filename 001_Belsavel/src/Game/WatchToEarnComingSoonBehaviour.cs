/*
 * When its object is selected, presents the Watch-to-Earn coming-soon dialog and then deselects it
 * right away. IsActive returns false on devices flagged as low-end.
 */
using UnityEngine;
using Belsavel.InputHandling;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class WatchToEarnComingSoonBehaviour : MonoBehaviour, ISelectionSubscriber
    {
        public void OnManagedSelection()
        {
            WatchToEarnComingSoonViewController comingSoonViewController = new WatchToEarnComingSoonViewController();
            WatchToEarnComingSoonViewController.Present(comingSoonViewController, ViewPresentation.Immediate);
            
            SelectionManager.Instance.Deselect();
        }

        public void OnManagedDeselection()
        {
            
        }

        public bool IsActive()
        {
            return !DeviceUtils.Instance.IsLowEndDevice;
        }
    }
}
