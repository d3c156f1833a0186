namespace Belsavel.Core.ChangeEvents
{
    /// <summary>
    /// Interface for classes that need to perform some action after the server has acknowledged receipt of a change event,
    /// but before applying the changeEvents contents (where model updates usually occur).
    /// </summary>
    public interface IChangeEventPostCommitHook
    {
        /// <summary>
        /// eventVersion identifies which submitted event the server acknowledged.
        /// </summary>
        void HandleActionsAfterSubmit(uint eventVersion);
    }
}
