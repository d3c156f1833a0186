using System;

namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// Interface for classes that push progress updates (e.g. asset loaders and initializers)
    /// </summary>
    public interface IProgressNotifier
    {
        /// <summary>
        /// Value between 0 and 1 indicating the progress of the attached IProgressNotifier
        /// </summary>
        event Action<IProgressNotifier> ProgressUpdatedEvent;

        /// <summary>
        /// Notify of completion
        /// </summary>
        event Action<IProgressNotifier> ProgressCompleteEvent;

        /// <summary>
        /// Value between 0 and 1 indicating the progress of the attached IProgressNotifier
        /// </summary>
        float Progress { get; }
    }
}
