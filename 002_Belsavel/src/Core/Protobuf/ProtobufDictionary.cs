using System;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// A dictionary message: on the wire the keys go as field 1 and the values as field 2, two
    /// parallel arrays that GarnoLor fills around the calls below.
    /// </summary>
    [Serializable]
    public class ProtobufDictionary<K, V> : ProtobufMessage
    {
        public Dictionary<K, V> data = new Dictionary<K, V>();
        public K[] keys;
        public V[] values;

        public ProtobufDictionary()
        {
        }

        public ProtobufDictionary(Dictionary<K, V> data)
        {
            this.data = data;
        }

        public void BeforeProtbufSerialize()
        {
            if (data == null)
            {
                keys = null;
                values = null;
                return;
            }
            keys = new K[data.Count];
            values = new V[data.Count];
            data.Keys.CopyTo(keys, 0);
            data.Values.CopyTo(values, 0);
        }

        /// <summary>
        /// Adds the pairs read to data, a read key replacing the value it had; pairs are matched
        /// by position, so a key without a value is dropped.
        /// </summary>
        public void AfterProtobufDeserialize()
        {
            if (keys != null && values != null)
            {
                if (data == null)
                {
                    data = new Dictionary<K, V>();
                }
                int count = Math.Min(keys.Length, values.Length);
                for (int i = 0; i < count; i++)
                {
                    data[keys[i]] = values[i];
                }
            }
            keys = null;
            values = null;
        }
    }
}
