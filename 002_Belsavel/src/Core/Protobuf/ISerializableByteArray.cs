namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// Something that turns itself into bytes and back, under a key that names its type.
    /// </summary>
    public interface ISerializableByteArray
    {
        byte[] Serialize();
        void Deserialize(byte[] message);
        string GetSerializationKey();
    }
}
