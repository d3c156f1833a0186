using System.Runtime.CompilerServices;
using Belsavel.Core.Protobuf;

namespace Belsavel.Test
{
    /// <summary>
    /// Sets up the protobuf model ahead of the first message, so that cost is not counted in a
    /// timed call.
    /// </summary>
    public static class ProtobufInit
    {
        public static void Initialize()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ProtobufMessage).TypeHandle);
        }
    }
}
