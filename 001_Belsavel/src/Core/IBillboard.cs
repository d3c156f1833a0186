namespace Belsavel.Core
{
    /// <summary>
    /// Interface for components that need to update in the editor, but which would otherwise suppress
    /// themselves if they had a MonoBehaviour component
    /// </summary>
    public interface IBillboard
    {
        /// <summary>
        /// Update that will be called within the UpdateableHelper
        /// </summary>
        void UpdateBillboard();
    }
}
