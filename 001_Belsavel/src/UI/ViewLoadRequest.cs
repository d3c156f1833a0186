/*
 * Bundles a prefab load with an optional delayed view-management step so both can be cancelled or
 * polled as one request.
 */
namespace Belsavel.UI
{
    using Belsavel.Core;

    public class ViewLoadRequest
    {
        public ViewLoadRequest()
        {
            // The shared null-object instance lets Cancel and IsLoading call PrefabLoadRequest
            // without a null check.
            PrefabLoadRequest = NullPrefabLoadRequest.Instance;
        }

        public IPrefabLoadRequest PrefabLoadRequest { get; set; }

        public DelayCallbackRequest ViewManagementRequest { get; set; }

        public void Cancel()
        {
            PrefabLoadRequest.Cancel();

            if (ViewManagementRequest != null)
            {
                ViewManagementRequest.Cancel();
                // Cleared after cancelling, so a second Cancel or IsLoading skips it.
                ViewManagementRequest = null;
            }
        }

        public bool IsLoading()
        {
            if (PrefabLoadRequest.IsLoading())
            {
                return true;
            }

            if (ViewManagementRequest != null && ViewManagementRequest.IsLoading())
            {
                return true;
            }

            return false;
        }
    }
}
