/*
 * Begins a show or a hide on request and holds settable StateEventCallbacks for when each
 * completes.
 */
namespace Belsavel.UI
{
    public interface IViewShowHideDelegate
    {
        StateEventCallback OnViewDelegateShowComplete { get; set; }
        StateEventCallback OnViewDelegateHideComplete { get; set; }
        void BeginViewDelegateShow();
		void BeginViewDelegateHide();
    }
}
