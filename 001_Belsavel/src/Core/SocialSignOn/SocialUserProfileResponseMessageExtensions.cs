/*
 * Unwraps the socialUserProfile container into a ProtobufMessage. The result is null when the
 * field is null or the contained message is not a ProtobufMessage.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{
    public static class SocialUserProfileResponseMessageExtensions
    {
        public static ProtobufMessage GetSocialUserProfileProtobufMessage(this SocialUserProfileResponseMessage responseMessage)
        {
            ProtobufMessage socialUserProfileProtobufMessage = null;

            if (responseMessage.socialUserProfile != null)
            {
                socialUserProfileProtobufMessage = responseMessage.socialUserProfile.GetContainedMessage() as ProtobufMessage;
            }

            return socialUserProfileProtobufMessage;
        }
   
    }
}
