using System.IO;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
    /// <summary>
    /// One protobuf message kept in a file. Reads and writes of the same path are serialized, so
    /// worker threads may save while the main thread reads.
    /// </summary>
    public class ProtobufCache<T> where T : ProtobufMessage
    {
        private static readonly object _fileLock = new object();

        private string _path;

        public ProtobufCache(string path)
        {
            _path = path;
        }

        public bool CacheExists()
        {
            lock (_fileLock)
            {
                return File.Exists(_path);
            }
        }

        /// <summary>
        /// Null when the file is missing or does not read as a T.
        /// </summary>
        public T ReadFromCache()
        {
            byte[] bytes;
            lock (_fileLock)
            {
                if (!File.Exists(_path))
                {
                    return null;
                }
                bytes = File.ReadAllBytes(_path);
            }
            return ProtobufMessage.Deserialize<T>(bytes);
        }

        public void WriteToCache(T message)
        {
            byte[] bytes = message.Serialize();
            lock (_fileLock)
            {
                string directory = Path.GetDirectoryName(_path);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                File.WriteAllBytes(_path, bytes);
            }
        }

        public void DeleteCache()
        {
            lock (_fileLock)
            {
                File.Delete(_path);
            }
        }
    }
}
