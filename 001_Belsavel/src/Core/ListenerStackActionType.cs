namespace Belsavel.Core
{
    /// <summary>
    /// Possible actions the stack can take during a ListenForServerUpdates call
    /// </summary>
    public enum ListenerStackActionType
    {
        /// <summary>
        /// Push and Pop work at the top of the stack; Remove takes out a given entry.
        /// </summary>
        Push,
        Pop,
        Remove
    }
}
