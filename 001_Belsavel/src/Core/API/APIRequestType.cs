/*
 * Names two request back ends, HttpWebRequest and UnityWWW, for choosing how API calls are sent.
 */
namespace Belsavel.Core.API
{
    public enum APIRequestType
    {
        HttpWebRequest,
        UnityWWW
    }
}
