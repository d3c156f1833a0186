using System;

namespace Belsavel.Core
{
    /// <summary>
    /// Interfaces for objects that can register observers to be notified of the stream sent from the object
    /// The stream can contain zero or more items, and exactly one termination marker, which is either an error or a completion event
    /// </summary>
    /// <typeparam name="T">The datatype of the item delivered to the observer when the Subscribe method is called, this is what will be delivered in the OnNext method</typeparam>
    public interface IObservable<out T>
    {
        /// <summary>
        /// Subscribes an observer to the push-stream provided by this interface
        /// </summary>
        /// <param name="observer">Inheritor of the IObserver interface that will act as the observer of the subscribed stream</param>
        /// <returns>IDisposable that will detach the interface from the stream</returns>
        IDisposable Subscribe (IObserver<T> observer);
    }
}
