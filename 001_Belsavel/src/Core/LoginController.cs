/*
 * Logs in to the game server to fetch the game context and keeps logging in again in the
 * background. Login sends the last known system data version and patch id, which arrive through
 * game context updates. Every frame, Update checks whether a timed-out login is due. While fewer
 * than five attempts have been made, a forced flag, or an elapsed retry delay while logged out,
 * triggers one; once the server's or the default login lifetime has passed, one runs regardless of
 * the attempt count. Replies reset or double the retry delay, persist a ban flag, and raise the
 * static login events plus the progress-complete event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core.API;
using Belsavel.Core.AppConstants;
using Belsavel.Core;
using Belsavel.Core.Initialization;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
	public class LoginController : Singleton<LoginController>, IProgressNotifier, IAPIRequestObserver
	{
		#region Constants
		
		public const string kHasLoadedFromBootstrapPlayerPrefsKey = "hasLoadedFromBootstrap";
		
		/// <summary>
		/// Minimum gap between logins, checked by CanLogin on whole seconds of real time.
		/// </summary>
		const int kMinTimeBetweenLogins = 1; // In seconds
		const int kDefaultTimedOutLoginDelay = 14400; // In seconds
		const int kDefaultTimedOutLoginRetryDelay = 60; // In seconds 1 minute
		/// <summary>
		/// Cap for the doubling retry delay. Starting at 60, failures give 120, 240, 480, 960,
		/// 1920, then 3840; doubling stops there because the value is no longer below 3600.
		/// </summary>
		const int kMaxTimedOutLoginRetryDelay = 3600; // In seconds 60 minutes
		const string kBannedStringFromServer = "banned";
		const string kBannedPlayerPrefsKey = "BannedPlayerPrefsKey";
		const int kMaxNumberOfTimedOutLoginAttempts = 5;	
		#endregion
		
		#region Public Fields
		
		public bool supportsAsyncLogin = false;
		public bool dontUseBootstrap = false;
		
		[HideInInspector]
		public bool isLoggedIn = false;
		
		[HideInInspector]
		public bool forceTimedOutLogin = false;
		
		#endregion
		
		#region Private Fields
		
		private string _systemDataVersion;
		private string _systemDataPatchId;
		private bool _isUserBanned = false;
		private bool _showConnectionErrorDialogWithAsyncLogin;
		private int _numberOfTimedOutLoginAttempts = 0;
		private int _lastLoginTime;
		private int _lastTimedOutLoginAttemptTime;
		private int _timedOutLoginRetryDelay;
		private bool _isCurrentlyLoggingIn = false;
		#endregion
		
		// Events
		public static event Action OnLoginStart = delegate {};
		public static event StormAPI.APIRequestCallback OnLoginSuccess = delegate {};
		public static event StormAPI.APIRequestCallback OnLoginError = delegate {};
		
		// Task Initializer
		public event Action<IProgressNotifier> ProgressUpdatedEvent = delegate {};
		public event Action<IProgressNotifier> ProgressCompleteEvent = delegate {};
		public bool UseAsyncLogin()
		{
			// Use async login only if the build supports it, and the player isn't banned.
			// If the player is banned they need to go through the long login.
			if( _isUserBanned ) return false;
			
			return supportsAsyncLogin;
		}
		
		public int TimedOutLoginDelay
		{
			get 
			{
				// Uses the server's delay when shared constants are loaded and the value is
				// positive; otherwise uses 14400 seconds, which is four hours.
				if( SharedConstants.IsAvailable() )
				{
					if( GameContextModel<ISharedConstants, SharedConstants>.Instance.TimedOutLoginDelay > 0 )
					{
						return GameContextModel<ISharedConstants, SharedConstants>.Instance.TimedOutLoginDelay;
					}
				}		
				
				return kDefaultTimedOutLoginDelay;
			}
		}
		
		#region IProgressNotifier implementation
		
		public float Progress 
		{ 
			// Reads 1 only after a completed login with no login in flight, so a background
			// relogin drops progress back to 0 until it finishes.
			get { return isLoggedIn && !_isCurrentlyLoggingIn ? 1.0f : 0.0f; }
		}
		
		#endregion
		
		void Awake()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;	
			
			_lastLoginTime = 0;
			_isCurrentlyLoggingIn = false;
			_lastTimedOutLoginAttemptTime = 0;
			_timedOutLoginRetryDelay = kDefaultTimedOutLoginRetryDelay;
			// The ban survives restarts because it is read back from stored preferences here.
			_isUserBanned = PlayerPrefsX.GetBool( kBannedPlayerPrefsKey );
			_numberOfTimedOutLoginAttempts = 0;
		}
		
		protected override void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			
			base.OnDestroy();
		}
		
		#region Update
		
		protected void Update()
		{
			if( ShouldPerformTimedOutLogin() )
			{
				PerformTimedOutLogin();
			}
		}
		
		private void PerformTimedOutLogin()
		{
			forceTimedOutLogin = false;
			// The forced flag is cleared before the request. A success therefore only takes the
			// forced branch if something sets the flag again while the request is in flight.
			_numberOfTimedOutLoginAttempts++;		
			_lastTimedOutLoginAttemptTime = Mathf.RoundToInt(Time.realtimeSinceStartup);
			
			CrashReporterController.Instance.LeaveBreadcrumb( string.Format( "LoginController#PerformTimedOutLogin. Attempts: {0}", _numberOfTimedOutLoginAttempts ) );
			Login( false );		
		}
		
		private bool ShouldPerformTimedOutLogin()
		{
			// Never timeout login if we're currently logging in. 
			if( _isCurrentlyLoggingIn ) return false;
			
			// Time is in rounded seconds since startup, compared with rounded timestamps from
			// earlier attempts and logins.
			int secondsElapsed = Mathf.RoundToInt(Time.realtimeSinceStartup);
			if( _numberOfTimedOutLoginAttempts < kMaxNumberOfTimedOutLoginAttempts )
			{
				if( forceTimedOutLogin ) return true;
				// Example: logged out, last attempt at 100 s, delay 60. The next attempt fires at
				// 161 s, once 61 > 60.
				if( !isLoggedIn && secondsElapsed - _lastTimedOutLoginAttemptTime > _timedOutLoginRetryDelay )
				{
					return true;	
				}
			}
			
			// This check ignores the attempt cap. With the default lifetime and a last login at
			// 100 s, it fires from 14501 s onward, provided the retry delay since the last attempt
			// has also passed.
			return ( secondsElapsed - _lastLoginTime > TimedOutLoginDelay && secondsElapsed > _lastTimedOutLoginAttemptTime + _timedOutLoginRetryDelay );
		}
		
		#endregion
		
		#region Game Context Updates
		
		private void HandleOnGameContextUpdated( Dictionary<string,object> updatedKeys )
		{
			if( updatedKeys.ContainsKey ( "SystemDataVersion" ) )
			{
				_systemDataVersion = updatedKeys[ "SystemDataVersion" ] as string;
			}
			
			if( updatedKeys.ContainsKey( "SystemDataPatchId" ) )
			{
				_systemDataPatchId = updatedKeys[ "SystemDataPatchId" ] as string;
			}
		}
		
		#endregion
		
		#region Login
		/// <summary>
		/// Login to the server to get the GameContext.
		/// </summary>
		public void Login( bool showConnectionErrorWithAsyncLogin )
		{	
			if( !CanLogin() ) return;
			
			_isCurrentlyLoggingIn = true;
			_showConnectionErrorDialogWithAsyncLogin = showConnectionErrorWithAsyncLogin;
			
			var message = new LoginMessage().Initialize();
			// The version falls back to "0" and the patch id to empty until the game context has
			// supplied them.
			message.systemDataVersion = (  !string.IsNullOrEmpty( _systemDataVersion ) ) ? _systemDataVersion : "0";
			message.systemDataPatchId = (  !string.IsNullOrEmpty( _systemDataPatchId ) ) ? _systemDataPatchId : string.Empty;
			
			CrashReporterController.Instance.LeaveBreadcrumb( "LoginController#Login" );
			// OnLoginStart fires only after the request is dispatched, and not at all when
			// CanLogin refuses.
			StormAPI.Instance.PerformRequest( message, this );
			OnLoginStart();
		}
		
		private bool CanLogin()
		{
			int elapsedTime = Mathf.RoundToInt(Time.realtimeSinceStartup) - _lastLoginTime;
			// Refused while a login is in flight. A zero last-login time means no normal login has
			// succeeded yet, so the minimum-gap rule is skipped.
			return !_isCurrentlyLoggingIn && ( elapsedTime >= kMinTimeBetweenLogins || _lastLoginTime == 0 );
		}
		
		#endregion
		
		#region APIRequest Implementation
		
		public void OnAPIRequestSuccess( IAPIRequest request, ResponseMessage response )
		{
			// Any successful login lifts a stored ban.
			UnbanUser();
			if( forceTimedOutLogin )
			{
				_timedOutLoginRetryDelay = 1; // Kick off another timout login in 1 second.
			}
			else
			{
				// A normal success resets the attempt count and the retry delay and restarts the
				// login lifetime clock.
				isLoggedIn = true;
				_numberOfTimedOutLoginAttempts = 0;
				_timedOutLoginRetryDelay = kDefaultTimedOutLoginRetryDelay;	
				_lastLoginTime = Mathf.RoundToInt(Time.realtimeSinceStartup);
			}
			
			_isCurrentlyLoggingIn = false;
			
			SendSuccessTracking();
			OnLoginSuccess( request, response );
			ProgressCompleteEvent( this );
		}
		
		public void OnAPIRequestError( IAPIRequest request, ResponseMessage response )
		{
			BanUserIfNeeded( response );
			_isCurrentlyLoggingIn = false;
			
			// Doubles only while below the cap, so the delay can end up above 3600.
			if( _timedOutLoginRetryDelay < kMaxTimedOutLoginRetryDelay )
			{
				_timedOutLoginRetryDelay *= 2;	// Multiple by 2
			}
			
			OnLoginError( request, response );

			// The connection error dialog shows only in builds with async login and only when the
			// caller asked for it.
			if( supportsAsyncLogin && _showConnectionErrorDialogWithAsyncLogin ) 
			{
				ConnectionErrorHandler.ShowConnectionError( response, false );
			}
			
			// Raised on failure as well, so progress listeners hear completion either way.
			ProgressCompleteEvent( this );
		}
		
		private void SendSuccessTracking()
		{
			LoginSuccessChangeEventMessage changeEvent = new LoginSuccessChangeEventMessage();
			ChangeEventController.Instance.AddChangeEvent( changeEvent );
			
			UsedSpaceTrackingChangeEventMessage usedSpaceTracker = new UsedSpaceTrackingChangeEventMessage();
			// Cache size in bytes, cast to int.
			usedSpaceTracker.assetBundleUsedDiskSpace = (int)Caching.spaceOccupied;
			ChangeEventController.Instance.AddChangeEvent( usedSpaceTracker );
		}
		
		public void BanUserIfNeeded( ResponseMessage response )
		{
			if( _isUserBanned ) return;
			
			// Requires an exact, case-sensitive match on the message text "banned". The flag is
			// written to preferences before the field is set.
			if( response.ErrorMessage != null && response.ErrorMessage.message.Equals( kBannedStringFromServer ) )
			{
				CrashReporterController.Instance.LeaveBreadcrumb( "LoginController - banning user" );
				PlayerPrefsX.SetBool( kBannedPlayerPrefsKey, true );
				_isUserBanned = true;
			}
		}
		
		public void UnbanUser()
		{
			if( _isUserBanned )
			{
				_isUserBanned = false;
				CrashReporterController.Instance.LeaveBreadcrumb( "Unbanning user" );
				PlayerPrefsX.SetBool( kBannedPlayerPrefsKey, false );
			}
		}
		
		#endregion
	}
}
