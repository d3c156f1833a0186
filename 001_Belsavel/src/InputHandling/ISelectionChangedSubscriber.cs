/*
 * Adds a callback to a selection subscriber that receives both the previous and the new selected
 * GameObject.
 */
using UnityEngine;

namespace Belsavel.InputHandling
{
    public interface ISelectionChangedSubscriber : ISelectionSubscriber
    {
        void OnManagedSelectionWillChange(GameObject oldSelection, GameObject newSelection);
    }
}
