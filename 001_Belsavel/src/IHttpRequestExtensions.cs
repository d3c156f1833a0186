/*
 * Helpers that work over both kinds of IHttpRequest result: a MemoryStream from
 * HttpWebRequest-based requests and a byte array from HttpUnityRequest.
 */
using System.IO;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

public static class IHttpRequestExtensions
{
    /// <summary>
    /// Returns false when neither source exists, or when the source that is present is empty.
    /// </summary>
    public static bool HasData(this IHttpRequest httpRequest)
    {
        MemoryStream stream = httpRequest.ByteStream;
        byte[] bytes = httpRequest.Bytes;

        if(bytes == null && stream == null)
        {
            return false;
        }
        
        if(bytes != null && bytes.Length == 0)
        {
            return false;
        }
        
        if(stream != null && stream.Length == 0)
        {
            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Prefers ByteStream when present, otherwise deserializes from Bytes.
    /// </summary>
    public static void Deserialize(this ProtobufMessage message, IHttpRequest httpRequest)
    {
        if(httpRequest.ByteStream != null)
        {
            message.Deserialize(httpRequest.ByteStream);
        }
        else
        {
            message.Deserialize(httpRequest.Bytes);
        }
    }
}
