/*
 * Observer that names the property it watches and receives each item together with a property
 * value.
 */
using System;

namespace Belsavel.Core
{
    public interface IPropertyObserver<in T>
    {     

        void OnCompleted();
        void OnError(Exception exception);
        void OnNext(T value, object propertyValue);

        string GetObservedProperty();
    }
}
