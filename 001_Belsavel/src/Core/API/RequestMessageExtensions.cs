/*
 * Stamps a RequestMessage with the app version, OS name and the current StormAPI session token,
 * and returns it for chaining.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.API
{
    public static class RequestMessageExtensions
    {
        public static RequestMessage Initialize(this RequestMessage requestMessage)
        {
            requestMessage.cv = Initialization.AppConfig.Instance.Version;
            requestMessage.osName = DeviceUtils.Instance.OSName;
            requestMessage.st = StormAPI.Instance.sessionToken;

            return requestMessage;
        }
    }
}
