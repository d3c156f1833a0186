using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    /// <summary>
    /// Interface for methods that need to change the event that is going to be submitted to the server before
    /// the event is submitted
    /// </summary>
    public interface IChangeEventPreCommitHook
    {
        /// <summary>
        /// The returned event is the one submitted, so a hook can replace or modify the input.
        /// </summary>
        IChangeEvent EditChangeEventBeforeSubmit(IChangeEvent eventMessage, uint eventVersion);
    }
}
