using System;

namespace Belsavel.Core
{
    /// <summary>
    /// Interfaces for objects that receive the push-stream of information from a subscribed object
    /// The IObservable controls the stream using three call methods OnNext, OnCompleted, and OnError
    /// The lifetime of the Observable stream is defined between a single call to OnCompleted or OnError
    /// </summary>
    /// <typeparam name="T">Type of the stream object that this observer will receive</typeparam>
    public interface IObserver<in T>
    {
        /// <summary>
        /// Method called when an Observable is terminated with no errors
        /// </summary>
        void OnCompleted();
        /// <summary>
        /// Method called when an Observable is terminated with an error
        /// </summary>
        /// <param name="exception">What caused the termination</param>
        void OnError(Exception exception);
        /// <summary>
        /// Method call that receives the basic stream data
        /// </summary>
        /// <param name="value">The next item in the stream, sent by the Observable which this was subscribed to</param>
        void OnNext(T value);
    }
}
