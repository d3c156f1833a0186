using UnityEngine;
using Belsavel.Actions;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
    /// <summary>
    /// Runs its action each time the selection manager selects this object, and stops it when the
    /// object is deselected. With no action set nothing happens.
    /// </summary>
    public class PerformActionOnSelectedBehaviour : MonoBehaviour, ISelectionSubscriber
    {
        public IGameAction Action { get; set; }

        public void OnManagedSelection()
        {
            if (Action != null)
            {
                Action.Execute();
            }
        }

        public void OnManagedDeselection()
        {
            if (Action != null)
            {
                Action.Stop();
            }
        }

        public bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
