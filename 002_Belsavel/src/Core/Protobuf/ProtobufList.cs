using System;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// A list message: its entries are repeated field 1.
    /// </summary>
    [Serializable]
    public class ProtobufList<T> : ProtobufMessage
    {
        public T[] values;
    }
}
