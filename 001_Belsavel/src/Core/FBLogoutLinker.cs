/*
 * Turns a finished Facebook logout in the Soomla profile into a sign-out on the game server,
 * ignoring other providers. The silent flag is read from FacebookHelper when the sign-out starts.
 * When the server answers, the processing view is dismissed, the sign-on helper handles the
 * result, and a static success or failure event is raised. The failure event carries the
 * response's error message, or null when there was no response.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.SocialSignOn;
using Belsavel.Social;
using Belsavel.UI;

namespace Belsavel.Core
{
	public class FBLogoutLinker : MonoBehaviour, IAPIRequestObserver
	{
		#region Public Delegates
		
		public delegate void FBLogoutEventCallback();
		public delegate void FBLogoutFailedCallback( ErrorMessage message );

		#endregion
		
		#region Public Events
		
		public static event FBLogoutEventCallback OnServerFBLogoutSuccess = delegate {};
		public static event FBLogoutFailedCallback OnServerFBLogoutFailed = delegate {};
		
		#endregion

		#region MonoBehaviour
		
		void Awake()
		{
			Soomla.Profile.ProfileEvents.OnLogoutFinished += HandleOnFBLogoutFinished;
		}

		void OnDestroy()
		{
			Soomla.Profile.ProfileEvents.OnLogoutFinished -= HandleOnFBLogoutFinished;
		}
		
		#endregion
		
		public void HandleOnFBLogoutFinished( Soomla.Profile.Provider provider )
		{
			if ( provider == Soomla.Profile.Provider.FACEBOOK )
			{
				PerformLogoutRequest();
			}
		}
		
		protected void PerformLogoutRequest()
		{
			FacebookSocialSignOnHelper.Instance.SignOut( HandleSocialSignOutResult, FacebookHelper.Instance.IsSilentLogOut );
		}

		#region IAPIRequestObserver implementation

		public void OnAPIRequestSuccess( IAPIRequest request, ResponseMessage response ) { }
		
		public void OnAPIRequestError( IAPIRequest request, ResponseMessage response ) { }

		#endregion

		void HandleSocialSignOutResult( bool success, ResponseMessage response )
		{
			// Dismissed before anything else, so the view closes on success and failure alike.
			ProcessingViewController.Dismiss();
			
			FacebookSocialSignOnHelper.Instance.HandleSignOutResult( success, response );
			
			if( success && OnServerFBLogoutSuccess != null )
			{
				OnServerFBLogoutSuccess();
			}
			else if( !success && OnServerFBLogoutFailed != null )
			{	
				ErrorMessage error = null;
				if( response != null )
				{
					error = response.ErrorMessage;
				}
				OnServerFBLogoutFailed( error );
			}
		}
	}
}
