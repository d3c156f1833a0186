/*
 * Fills a FacebookLoginMessage with the given values, storing the profile only after passing it
 * through EncryptRSA.Encrypt; the other three are copied unchanged.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Core.API
{
  public static class FacebookLoginMessageExtensions
  {   
    public static void Setup(this FacebookLoginMessage message, string fbuid, string fbProfile, string appRequests, string accessToken)
    {
       message.fbuid = fbuid;
       message.encryptedFbProfile = EncryptRSA.Encrypt(fbProfile);
       message.appRequests = appRequests;
       message.accessToken = accessToken;
    }
  }
}
