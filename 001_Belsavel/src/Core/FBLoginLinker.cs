/*
 * Links a finished Facebook login in the Soomla profile to a sign-in on the game server; logins
 * through other providers are ignored. When the sign-on helper already reports a session, the
 * profile is updated and success is reported at once. Otherwise pending Facebook app requests are
 * fetched, packed into a URL-escaped JSON object keyed by request id, and handed to the helper
 * before it signs in. Either result of that fetch leads to sign-in. The sign-in result is passed
 * to the helper and then broadcast through static events, and a failure also logs out of Facebook.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Social;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.SocialSignOn;
using Belsavel.UI;

namespace Belsavel.Core
{
	public class FBLoginLinker : MonoBehaviour, IAPIRequestObserver
	{
		#region Public Delegates
		
		public delegate void FBLoginEventCallback();
		public delegate void FBLoginFailedCallback( ErrorMessage message, bool userCancelled );

		#endregion
		
		#region Public Events
		
		public static event FBLoginEventCallback OnServerFBLoginSuccess = delegate {};
		public static event FBLoginFailedCallback OnServerFBLoginFailed = delegate {};

		#endregion

		#region Protected Fields

		/// <summary>
		/// URL-escaped JSON of app requests that is given to the sign-on helper. After a failed
		/// fetch it keeps whatever it held before, which is null on a first login.
		/// </summary>
		protected string _appRequests;
		protected string[] _appRequestIds;
		protected bool _alreadyReceivedLoginBonus;
		
		#endregion
		
		#region MonoBehaviour
		
		void Awake()
		{
			Soomla.Profile.ProfileEvents.OnLoginFinished += HandleOnFBLoginFinished;
		}
		
		void OnDestroy()
		{
			Soomla.Profile.ProfileEvents.OnLoginFinished -= HandleOnFBLoginFinished;
		}
		
		#endregion

		#region FacebookHandlers
		
		public void HandleOnFBLoginFinished( Soomla.Profile.UserProfile profile, string payload )
		{
			if ( profile.Provider == Soomla.Profile.Provider.FACEBOOK )
			{
				// Parameters are stored before the signed-in check, so both branches work with
				// this profile and the current access token.
				FacebookSocialSignOnHelper.Instance.StoreParameters( profile, FacebookHelper.Instance.MyAccessToken );
			
				if ( FacebookSocialSignOnHelper.Instance.IsSignedIn() )
				{
					FacebookSocialSignOnHelper.Instance.UpdateProfile(profile.OriginalJSON);
					HandleSocialSignInResult( true, null, false );
				}
				else
				{
					FacebookHelper.Instance.GetAllAppRequests( GetAllAppRequestSuccess, GetAllAppRequestFailure );
				}
			}
		}
		
		public void GetAllAppRequestSuccess( List<JSONObject> appRequests )
		{
			// Sized for every request, but only kept requests are written, in order; slots past
			// the last kept one stay null.
			_appRequestIds = new string[ appRequests.Count ];
			string result = "{";
			int index = 0;
			foreach( JSONObject appRequest in appRequests )
			{
				if ( appRequest.HasField( "from" ) && appRequest.HasField( "id" ) )
				{
					JSONObject fromJson = appRequest[ "from" ];
					// A 'from' value that is not a string is replaced by its own id value, so only
					// the sender id is sent on. Entries missing 'from' or 'id', or whose 'from'
					// has no id, are skipped.
					if ( fromJson.type != JSONObject.Type.STRING )
					{
						if( !fromJson.HasField( "id" ) )
						{
							//If 'from' does not contain id field, throw it away because it won't do us good server side
							continue;
						}
						fromJson = fromJson[ "id" ];
						appRequest[ "from" ] = fromJson;
					}
					// The comma is written before each entry after the first kept one, so skipped
					// requests leave no stray commas. For example, two kept requests give
					// {id1:{...},id2:{...}}.
					if ( index > 0 )
					{
						result = result + ",";
					}
					result = result + appRequest[ "id" ] + ":" + appRequest.ToString();
					_appRequestIds[ index ] = appRequest[ "id" ].ToString();
					index++;
				}
			}
			result = result + "}";
			_appRequests = WWW.EscapeURL(result);
			PerformLoginRequest();
		}
		
		public void GetAllAppRequestFailure( string errorMessage )
		{
			PerformLoginRequest();
		}
		
		#endregion
		
		protected void PerformLoginRequest()
		{
			// Records the initial login bonus flag as it stood before sign-in.
			_alreadyReceivedLoginBonus = GameContextModel<IUserInfoMessage, UserInfo>.Instance.ReceivedFbInitialLoginBonus;
			
			FacebookSocialSignOnHelper.Instance.appRequests = _appRequests;
			FacebookSocialSignOnHelper.Instance.SignIn( HandleSocialSignInResult );
		}

		#region IAPIRequestObserver implementation

		public void OnAPIRequestSuccess( IAPIRequest request, ResponseMessage response ) { }
		
		public void OnAPIRequestError( IAPIRequest request, ResponseMessage response ) { }

		#endregion
		
		void HandleSocialSignInResult( bool success, ResponseMessage response, bool userCancelled )
		{
			FacebookSocialSignOnHelper.Instance.HandleSignInResult( success, response );

			if( success )
			{
				OnServerFBLoginSuccess();
			}
			else
			{	
				// The error stays null when no response came back, so failure listeners must
				// accept a null message.
				ErrorMessage error = null;
				if( response != null )
				{
					error = response.ErrorMessage;
				}
				
				OnServerFBLoginFailed( error, userCancelled );
				FacebookManager.Instance.Logout( true );
			}
		}
	}
}
