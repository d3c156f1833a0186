/*
 * Callbacks for managed selection and deselection, plus a query for whether the subscriber is
 * active.
 */
namespace Belsavel.InputHandling
{
    public interface ISelectionSubscriber
    {
        void  OnManagedSelection();
        void OnManagedDeselection();
        bool IsActive();
    }
}
