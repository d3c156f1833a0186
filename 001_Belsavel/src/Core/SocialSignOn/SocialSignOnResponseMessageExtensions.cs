/*
 * Pulls sign-on results out of a ResponseMessage by unwrapping callResult.returnMessage and
 * checking the contained message's type. When the message is absent or of another type, each
 * method falls back to an empty dictionary, null or false. Every method reads
 * responseMessage.callResult without a check, so callResult must be set.
 */
using System.Collections.Generic;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;
using Belsavel.Core.SocialSignOn;

namespace Belsavel.Core.SocialSignOn
{
  public static class SocialSignOnResponseMessageExtensions
  {
    /// <summary>
    /// Reads the social ID map only from a login response; for any other contained type the result
    /// is a new empty dictionary.
    /// </summary>
    public static Dictionary<string, string> GetSocialIdsWithSocialAccountFromLoginResponseMessage(this ResponseMessage responseMessage)
    {
      Dictionary<string, string> socialIdsWithSocialAccount = new Dictionary<string, string>();
      
      if(responseMessage.callResult.returnMessage != null)
      {
        LoginResponseMessage login  = responseMessage.callResult.returnMessage.GetContainedMessage() as LoginResponseMessage;
      
        if(login != null && login.socialIdsWithSocialAccount != null)
        {
          socialIdsWithSocialAccount = login.socialIdsWithSocialAccount.data;
        }
      }
      
      return socialIdsWithSocialAccount;
    }
    
    /// <summary>
    /// Returns null when there is no return message or it holds a different type.
    /// </summary>
    public static SocialUserProfileResponseMessage GetSocialUserProfileResponseMessage(this ResponseMessage responseMessage)
    {
      SocialUserProfileResponseMessage socialUserProfileResponseMessage = null;
      
      if(responseMessage.callResult.returnMessage != null)
      {
        socialUserProfileResponseMessage = responseMessage.callResult.returnMessage.GetContainedMessage() as SocialUserProfileResponseMessage;
      }
      
      return socialUserProfileResponseMessage;
    }
    
    /// <summary>
    /// Accepts either a social sign-in response or a login response, since both carry the same
    /// socialIdsWithSocialAccount map.
    /// </summary>
    public static Dictionary<string, string> GetSocialIdsWithSocialAccountFromSocialSignInResponse(this ResponseMessage responseMessage)
    {
      Dictionary<string, string> socialIdsWithSocialAccount = new Dictionary<string, string>();
      
      if(responseMessage.callResult.returnMessage != null)
      {
        ISerializableByteArray returnMessage = responseMessage.callResult.returnMessage.GetContainedMessage();
        if(returnMessage != null)
        {
            // Stays null for any other message type, which leaves the empty dictionary as the
            // result.
            Protobuf.StringToStringDictionaryMessage dictionary = null;
            
            if (returnMessage is SocialSignInResponseMessage)
            {
                SocialSignInResponseMessage response = (SocialSignInResponseMessage)returnMessage;
                dictionary = response.socialIdsWithSocialAccount;
            }
            else if (returnMessage is LoginResponseMessage)
            {
                LoginResponseMessage response = (LoginResponseMessage)returnMessage;
                dictionary = response.socialIdsWithSocialAccount;
            }
            
            if(dictionary != null)
            {
                socialIdsWithSocialAccount = dictionary.data;
            }
        }
      }
      
      return socialIdsWithSocialAccount;
    }
    
    /// <summary>
    /// Reports false unless a sign-out response explicitly says the user was reloaded.
    /// </summary>
    public static bool UserReloadedFromSocialSignOutResponseMessage(this ResponseMessage responseMessage)
    {
      bool userReloaded = false;
      
      if(responseMessage.callResult.returnMessage != null)
      {
        SocialSignOutResponseMessage socialSignOutResponseMessage = responseMessage.callResult.returnMessage.GetContainedMessage() as SocialSignOutResponseMessage;
      
        if(socialSignOutResponseMessage != null)
        {
          userReloaded = socialSignOutResponseMessage.userReloaded;
        }
      }
      
      return userReloaded;
    }
  }
}
