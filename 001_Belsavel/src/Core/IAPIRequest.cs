using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
    /// <summary>
    /// A request message sent to the game server: it carries the request header, which StormAPI
    /// fills in, and is sent as bytes.
    /// </summary>
    public interface IAPIRequest : ISerializableByteArray
    {
        RequestMessage RequestMessage { get; set; }
    }
}
