/*
 * Wraps Facebook login and logout in UI and events. A lazily built singleton subscribes once to
 * the server login and logout linker events. Login and Logout present a processing view and start
 * the FacebookHelper call, passing only a failure callback. Success arrives through the server
 * linker events, and failures come from either the helper or the server. Every outcome dismisses
 * the processing view and raises a matching static event. Login outcomes may also show a message
 * dialog. The image size constants name picture sizes accepted by the Graph picture URL helper.
 */
using System;
using UnityEngine;

namespace Belsavel.Social
{
	public class FacebookImageSizeConstants
	{
		public const string kFacebookImageSizeLarge = "large";
		public const string kFacebookImageSizeNormal = "normal";
		public const string kFacebookImageSizeSmall = "small";
		public const string kFacebookImageSizeAlbum = "album";
		public const string kFacebookImageSizeSquare = "square";
		
		public const string kFacebookDefaultImageSize = kFacebookImageSizeSquare;
	}
	
	public class FacebookManager
	{
		/// <summary>
		/// These are keys looked up through AppStrings.Instance.StringForKey, not display text.
		/// </summary>
		const string kLoginFailureHeaderKey =			"FB:LOGIN:HEADER_FAILURE";
		const string kLoginFailureMessageKey =			"FB:LOGIN:MESSAGE_FAILURE";
		
		const string kLoginSuccessHeaderKey =			"FB:LOGIN:HEADER_SUCCESS";
		const string kLoginSuccessMessageKey =			"FB:LOGIN:MESSAGE_SUCCESS";
		
		const string kLogoutFailureMessageKey =			"FB:LOGOUT:MESSAGE_FAILURE";

		// instance
		static FacebookManager _instance;
		
		// FB login delegates/events
		public delegate void LoginSuccessCallback();
		/// <summary>
		/// Each event starts with an empty delegate, so raising it with no subscribers does not
		/// throw a NullReferenceException.
		/// </summary>
		public static event LoginSuccessCallback OnLoginSuccess = delegate {};
		
		public delegate void LoginFailureCallback(string messageAppStringKey, bool userCancelled);
		public static event LoginFailureCallback OnLoginFailure = delegate {};

		public static event System.Action OnLoginStarted = delegate {};
		
		// FB logout delegates/events
		public delegate void LogoutSuccessCallback();
		public static event LogoutSuccessCallback OnLogoutSuccess = delegate {};
		
		public delegate void LogoutFailureCallback(string messageAppStringKey);
		public static event LogoutFailureCallback OnLogoutFailure = delegate {};

		/// <summary>
		/// These flags suppress only the message dialogs. The processing view and the events are
		/// unaffected.
		/// </summary>
		public bool disableLoginSuccessDialog;
		public bool disableLoginFailureDialog;

		/// <summary>
		/// The constructor is private, so it runs only through Instance. The linker handlers are
		/// therefore registered once and never doubled.
		/// </summary>
		private FacebookManager()
		{
			RegisterForEvents();
		}
		
		// Properties
		public static FacebookManager Instance
		{
			get 
			{ 
				if (_instance == null)
				{
					_instance = new FacebookManager();
				}			
				return _instance; 
			}
		}
		
		// Private methods
		private void RegisterForEvents()
		{
			// server login successful
			Core.FBLoginLinker.OnServerFBLoginSuccess += HandleServerLoginSuccess;
			
			// server login failed
			Core.FBLoginLinker.OnServerFBLoginFailed += HandleServerLoginFailed;

			// register to listen to logout success
			Core.FBLogoutLinker.OnServerFBLogoutSuccess += HandleServerLogoutSuccess;
			
			// server logout failed
			Core.FBLogoutLinker.OnServerFBLogoutFailed += HandleServerLogoutFailed;
		}
		
		// Public methods
		public void Login()
		{
			// If already connected, success is raised at once with no processing view and no
			// dialog. HandleServerLoginSuccess is not involved.
			if (IsConnected())
			{
				OnLoginSuccess();
			}
			else
			{
				OnLoginStarted();

				// show processing view for login
				Belsavel.UI.ProcessingViewController activityIndicator = new Belsavel.UI.ProcessingViewController("ProcessingViewDialog");
				Belsavel.UI.ProcessingViewController.Present(activityIndicator, Belsavel.UI.ViewPresentation.Immediate);
				
				// start login
				FacebookHelper.Instance.Login(HandleFacebookHelperLoginFailed);
			}	
		}
		
		/// <summary>
		/// The helper's message text is dropped, and the fixed failure key is used instead.
		/// </summary>
		private void HandleFacebookHelperLoginFailed(string message, bool userCancelled)
		{
			HandleLoginFailure(kLoginFailureMessageKey, userCancelled);
		}

		private void HandleServerLoginFailed(Core.API.ErrorMessage message, bool userCancelled)
		{	
			HandleLoginFailure(kLoginFailureMessageKey, userCancelled);
		}
		
		/// <summary>
		/// The steps run in order: silent logout if still connected, dismiss the processing view,
		/// an optional dialog, then the OnLoginFailure event. Listeners therefore see a
		/// disconnected state.
		/// </summary>
		private void HandleLoginFailure(string messageAppStringKey, bool userCancelled)
		{	
			// make sure player is logged out
			if (IsConnected())
			{
				// The logout is silent, so no second processing view is presented over the one
				// being dismissed.
				Logout(true);
			}
			
			// presentation
			Belsavel.UI.ProcessingViewController.Dismiss();
			// A cancelled login shows no dialog but still raises OnLoginFailure with userCancelled
			// set.
			if (!userCancelled && !disableLoginFailureDialog)
			{
				Belsavel.UI.MessageViewController messageController = new Belsavel.UI.MessageViewController(Core.AppStrings.Instance.StringForKey(kLoginFailureHeaderKey),
				                                                           Core.AppStrings.Instance.StringForKey(messageAppStringKey),
				                                                           "MessageDialog",
				                                                           null,
				                                                           null,
				                                                           null,
				                                                           null,
				                                                           false,
				                                                           true,
				                                                           true);
				Belsavel.UI.MessageViewController.Present(messageController, Belsavel.UI.ViewPresentation.Immediate);
			}
			
			// callbacks
			OnLoginFailure(messageAppStringKey, userCancelled);
		}
		
		private void HandleServerLoginSuccess()
		{	
			// presentation
			Belsavel.UI.ProcessingViewController.Dismiss();
			if (!disableLoginSuccessDialog)
			{
				Belsavel.UI.MessageViewController messageController = new Belsavel.UI.MessageViewController(Core.AppStrings.Instance.StringForKey(kLoginSuccessHeaderKey),
				                                                            Core.AppStrings.Instance.StringForKey(kLoginSuccessMessageKey),
				                                                            "MessageDialog",
				                                                            null,
				                                                            null,
				                                                            null,
				                                                            null,
				                                                            false,
				                                                            true,
				                                                            true);
				Belsavel.UI.MessageViewController.Present(messageController, Belsavel.UI.ViewPresentation.Immediate);
			}
			
			// callback
			OnLoginSuccess();
		}
		
		/// <summary>
		/// This checks IsFacebookSDKConnected, a different property from the one IsConnected reads.
		/// When the SDK is not connected, OnLogoutSuccess fires immediately without contacting the
		/// helper.
		/// </summary>
		public void Logout(bool silentLogout = false)
		{
			if (!FacebookHelper.Instance.IsFacebookSDKConnected)
			{
				OnLogoutSuccess();
			}
			else
			{
				// A silent logout skips the processing view. The server handlers still call
				// Dismiss when the result arrives.
				if (!silentLogout)
				{
					Belsavel.UI.ProcessingViewController processingViewController = new Belsavel.UI.ProcessingViewController("ProcessingViewDialog");
					Belsavel.UI.ProcessingViewController.Present(processingViewController, Belsavel.UI.ViewPresentation.Immediate);
				}
				
				FacebookHelper.Instance.Logout(HandleFacebookHelperLogoutFailed, silentLogout);
			}
		}
		
		private void HandleFacebookHelperLogoutFailed(string message)
		{
			HandleLogoutFailure(kLogoutFailureMessageKey);
		}
		
		private void HandleServerLogoutFailed(Core.API.ErrorMessage message)
		{
			HandleLogoutFailure(kLogoutFailureMessageKey);
		}
		
		/// <summary>
		/// The parameter is an AppStrings key, forwarded unchanged to OnLogoutFailure listeners.
		/// Unlike login failure, no dialog is shown.
		/// </summary>
		private void HandleLogoutFailure(string message)
		{
			Belsavel.UI.ProcessingViewController.Dismiss();
			OnLogoutFailure(message);
		}
		
		private void HandleServerLogoutSuccess()
		{	
			// presentation
			Belsavel.UI.ProcessingViewController.Dismiss();

			OnLogoutSuccess();
		}
	
		/// <summary>
		/// This and the following accessors pass straight through to FacebookHelper.Instance.
		/// </summary>
		public bool IsConnected()
		{
			return FacebookHelper.Instance.IsConnected;
		}
		
		public bool ShouldAwardLoginIncentive()
		{
			return FacebookHelper.Instance.ShouldAwardLoginIncentive();
		}
		
		public FBUserProfile GetMyProfile()
		{
			return FacebookHelper.Instance.MyFBProfile;
		}
		
		public string GetMyAccessToken()
		{
			return FacebookHelper.Instance.MyAccessToken;
		}
		
		public string GetMyUserId()
		{
			return FacebookHelper.Instance.MyUserId;
		}
	}
}
