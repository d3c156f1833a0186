/*
 * A serializable change event that wraps another change event of type T, supplied through
 * SetChangeEvent.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    public interface IChangeEventWrapper<T> : IChangeEvent, ISerializableByteArray
        where T : IChangeEvent
    {
        void SetChangeEvent(T changeEvent);
    }
}
