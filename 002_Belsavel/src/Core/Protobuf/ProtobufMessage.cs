using System;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// Base of the game's messages: they are written and read through the precompiled model
    /// GarnoLor.
    /// </summary>
    [Serializable]
    public abstract class ProtobufMessage : ISerializableByteArray
    {
        private static readonly TypeModel _model = new GarnoLor();

        /// <summary>
        /// Null or undecodable bytes give null.
        /// </summary>
        public static T Deserialize<T>(byte[] bytes) where T : ProtobufMessage
        {
            return Deserialize(bytes, typeof(T)) as T;
        }

        public static ProtobufMessage Deserialize(byte[] bytes, Type type)
        {
            if (bytes == null)
            {
                return null;
            }
            try
            {
                using (var stream = new MemoryStream(bytes))
                {
                    return _model.Deserialize(stream, null, type) as ProtobufMessage;
                }
            }
            catch (ProtoException)
            {
                return null;
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        public byte[] Serialize()
        {
            using (var stream = new MemoryStream())
            {
                _model.Serialize(stream, this);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Merges the bytes into this message: fields present in them replace or extend its own.
        /// </summary>
        public void Deserialize(byte[] message)
        {
            using (var stream = new MemoryStream(message))
            {
                _model.Deserialize(stream, this, GetType());
            }
        }

        /// <summary>
        /// Merges the whole stream, from its start whatever its position, into this message.
        /// </summary>
        public void Deserialize(MemoryStream stream)
        {
            Deserialize(stream.ToArray());
        }

        public string GetSerializationKey()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Merges the fields that a patch of the same type carries into this message.
        /// </summary>
        public bool TryPatch(ProtobufMessage patch)
        {
            if (patch == null || patch.GetType() != GetType())
            {
                return false;
            }
            Deserialize(patch.Serialize());
            return true;
        }
    }
}
