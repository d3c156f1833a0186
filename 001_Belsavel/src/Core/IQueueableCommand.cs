using System;

namespace Belsavel.Core
{
    /// <summary>
    /// Interface for a command that knows how to query if its current state is suitable, and how to process
    /// </summary>
    public interface IQueueableCommand
    {
        /// <summary>
        /// The method that persistent processes (like in Coroutines) should call to try to process this queueableCommand
        /// Generally the command will check if it's in a state to process, and cause an external processor to process if so
        /// </summary>
        void Process(Action doNextProcessCallback);
    }
}
