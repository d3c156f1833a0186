/*
 * Handle for a prefab load in progress, letting callers poll whether it is still loading or cancel
 * it.
 */
namespace Belsavel.Core
{
    public interface IPrefabLoadRequest
    {
        void Cancel ();

        bool IsLoading();
    }
}
