/*
 * Observable that subscribes property observers and returns an IDisposable subscription handle.
 */
using System;

namespace Belsavel.Core
{
    public interface IPropertyObservable<out T>
    {
        IDisposable Subscribe(IPropertyObserver<T> observer);
    }
}
