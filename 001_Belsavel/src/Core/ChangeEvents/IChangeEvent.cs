using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    /// <summary>
    /// A change the client has made and the server must apply, carried with its version and time
    /// in ChangeEventMessage and sent as bytes.
    /// </summary>
    public interface IChangeEvent : ISerializableByteArray
    {
        ChangeEventMessage ChangeEventMessage { get; }
    }
}
