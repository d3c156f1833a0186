namespace Belsavel.Core.ChangeEvents
{
    /// <summary>
    /// Takes a change event; its documentation says adding one commits to the server right away.
    /// </summary>
    public interface IChangeEventController
    {
        /// <summary>
        /// Adds a change event, causing an immediate commit to the server
        /// </summary>
        /// <param name="changeEvent">The change event to add</param>
        void AddChangeEvent(IChangeEvent changeEvent);
    }
}
