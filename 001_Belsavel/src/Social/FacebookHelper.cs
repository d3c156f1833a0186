/*
 * Wraps the Soomla profile plugin's Facebook provider in a Unity singleton that turns each
 * asynchronous social call into a one-shot request object. A request's Submit subscribes its
 * wrapper methods to the helper's private static delegates, marks a Facebook callback as pending,
 * and starts the Soomla call. The helper's handlers receive Soomla's ProfileEvents, drop any that
 * are not for Facebook, and fire those static delegates. The matching wrapper then unsubscribes
 * and calls the caller's callback. Composite requests put a login or a read-permission check in
 * front of another request. The helper also caches invitable friends and profile sprites, builds
 * Graph picture URLs, logs app events, and alerts listeners when a callback is still pending two
 * seconds after the app resumes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.AppConstants;
using Belsavel.Core.SocialSignOn;
using Soomla.Profile;
using Facebook.Unity;

namespace Belsavel.Social
{

	/// <summary>
	/// The static On* delegates are shared by every request object, while the caches and the
	/// pending-callback flag live on the singleton instance that the nested request classes reach
	/// through Singleton&lt;FacebookHelper&gt;.Instance.
	/// </summary>
	public class FacebookHelper : Singleton<FacebookHelper>
	{
		/// <summary>
		/// Base for a one-shot request. Submit attaches the subclass's handlers and runs the
		/// request, and subclasses call ClearEvents from their result wrappers so a finished
		/// request stops listening. Because the delegates are static, every registered request of
		/// one kind sees each result of that kind. Subclasses with no id, permission or requester
		/// filter finish on whichever result of their kind arrives first.
		/// </summary>
		public abstract class FacebookRequest
		{ 
			protected abstract void RunRequest();
			/// <summary>
			/// Keeps Submit from subscribing the wrappers a second time on the same object; a
			/// doubled subscription would run the caller's callback twice for one result.
			/// </summary>
			private bool _eventsRegistered;

			public FacebookRequest() : base()
			{
			 	_eventsRegistered = false;
			}

			/// <summary>
			/// Can be called on a fresh or a cleared request; the handlers are attached only when
			/// they are not already attached.
			/// </summary>
			public void Submit()
			{
				if (!_eventsRegistered)
				{
					RegisterEvents();
					_eventsRegistered = true;
				}
			
				// Set before RunRequest so the flag is already true if the Soomla call pauses the
				// app before it returns; OnApplicationPause reads this flag when the app resumes.
				Singleton<FacebookHelper>.Instance._waitingForFBCallbackAndroid = true;
				RunRequest();
			}

			/// <summary>
			/// Detaches this request's handlers and clears the shared pending flag. The flag is one
			/// bool on the helper, so any request that finishes clears it, even if another request
			/// is still waiting.
			/// </summary>
			protected void ClearEvents()
			{
				if(_eventsRegistered)
				{
					UnregisterEvents();
					_eventsRegistered = false;
				}

				Singleton<FacebookHelper>.Instance._waitingForFBCallbackAndroid = false;
			}

			/// <summary>
			/// Overrides of RegisterEvents and UnregisterEvents must add and remove the same
			/// handlers, because ClearEvents relies on UnregisterEvents to detach whatever
			/// RegisterEvents attached.
			/// </summary>
			protected virtual void RegisterEvents()
			{
				//NOTE: any child class that needs to register for events must implement this function
			}

			protected virtual void UnregisterEvents()
			{
				//NOTE: any child class that needs to register for events must implement this function
			}
		}

		/// <summary>
		/// Login request. Both Soomla's login failure and its login cancel reach OnLoginFailed, so
		/// FailedWrapper receives a cancel with userCancelled set to true and a failure with it set
		/// to false.
		/// </summary>
		public class FacebookLoginRequest : FacebookRequest
		{
			private FacebookHelper.LoginSuccess _successAction;
			private FacebookHelper.LoginFailed _failedAction;

			public FacebookLoginRequest(FacebookHelper.LoginSuccess success, FacebookHelper.LoginFailed failed) : base()
			{
				this._successAction = success;
				this._failedAction = failed;
			}

			/// <summary>
			/// ClearEvents runs before the callback. When the callback submits a chained request
			/// (as PostLogin does), that request sets the pending flag to true again; clearing
			/// afterwards would set it back to false while the chained request is still waiting.
			/// </summary>
			private void SuccessWrapper(FBUserProfile userProfile)
			{
				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(userProfile);
				}
			}
			
			/// <summary>
			/// The callbacks may be null; Login passes null as the success callback, so only
			/// failures reach its caller.
			/// </summary>
			private void FailedWrapper(string message, bool userCancelled)
			{
				ClearEvents();

				if (this._failedAction != null)
				{
					this._failedAction(message, userCancelled);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnLoginFailed += FailedWrapper;
				FacebookHelper.OnLoginFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnLoginFailed -= FailedWrapper;
				FacebookHelper.OnLoginFinished -= SuccessWrapper;
			}

			protected override void RunRequest()
			{
				// The payload is empty, so results are matched only by the kind of event, not by a
				// per-request tag.
				SoomlaProfile.Login(Provider.FACEBOOK, string.Empty);
			}
		}

		/// <summary>
		/// Logout request. Only a failure reaches the caller; a successful logout just ends the
		/// request.
		/// </summary>
		public class FacebookLogoutRequest : FacebookRequest
		{
			private FacebookHelper.LogoutFailed _failedAction;
			
			public FacebookLogoutRequest(FacebookHelper.LogoutFailed failed) : base()
			{
				this._failedAction = failed;
			}
			
			/// <summary>
			/// Success has no caller callback, so this only detaches the handlers and clears the
			/// pending flag.
			/// </summary>
			private void SuccessWrapper()
			{
				ClearEvents();
			}
			
			private void FailedWrapper(string message)
			{
				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnLogoutFailed += FailedWrapper;
				FacebookHelper.OnLogoutFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnLogoutFailed -= FailedWrapper;
				FacebookHelper.OnLogoutFinished -= SuccessWrapper;
			}

			protected override void RunRequest()
			{
				SoomlaProfile.Logout(Provider.FACEBOOK);
			}
		}

		/// <summary>
		/// Fetches contacts through Soomla and delivers them as FBUserProfile objects built in
		/// HandleGetContactsFinished.
		/// </summary>
		public class FacebookGetContactRequest : FacebookRequest
		{
			private FacebookHelper.ContactsSuccess _successAction;
			private FacebookHelper.ContactsFailed _failedAction;
			
			public FacebookGetContactRequest(FacebookHelper.ContactsSuccess success, FacebookHelper.ContactsFailed failed) : base()
			{
				this._successAction = success;
				this._failedAction = failed;
			}
			
			/// <summary>
			/// Same ordering as the login wrapper: detach first, then call back.
			/// </summary>
			private void SuccessWrapper(List<FBUserProfile> contactsData)
			{
				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(contactsData);
				}
			}
			
			private void FailedWrapper(string message)
			{
				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnGetContactsFailed += FailedWrapper;
				FacebookHelper.OnGetContactsFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnGetContactsFailed -= FailedWrapper;
				FacebookHelper.OnGetContactsFinished -= SuccessWrapper;
			}

			protected override void RunRequest()
			{
				SoomlaProfile.GetContacts(Provider.FACEBOOK, true, string.Empty);
			}
		}

		/// <summary>
		/// Invitable-contacts request. Unlike the plain contacts request, a successful result is
		/// also stored on the helper, and GetInvitableFriends reads that cache to decide whether to
		/// fetch again.
		/// </summary>
		public class FacebookGetInvitableContactRequest : FacebookRequest
		{
			private FacebookHelper.ContactsSuccess _successAction;
			private FacebookHelper.ContactsFailed _failedAction;

			public FacebookGetInvitableContactRequest(FacebookHelper.ContactsSuccess success, FacebookHelper.ContactsFailed failed) : base()
			{
				this._successAction = success;
				this._failedAction = failed;
			}

			private void SuccessWrapper(List<FBUserProfile> contactsData)
			{
				// The list and its timestamp are stored before the callback runs, so a callback
				// that calls GetInvitableFriends again finds the fresh cache instead of starting
				// another fetch.
				Singleton<FacebookHelper>.Instance._cachedInvitableFriends = contactsData;
				Singleton<FacebookHelper>.Instance._cachedInvitableFriendsTimestamp = TimeUtils.Now;
				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(contactsData);
				}
			}
			
			private void FailedWrapper(string message)
			{
				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnGetInvitableContactsFailed += FailedWrapper;
				FacebookHelper.OnGetInvitableContactsFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnGetInvitableContactsFailed -= FailedWrapper;
				FacebookHelper.OnGetInvitableContactsFinished -= SuccessWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.GetInvitableContacts(Provider.FACEBOOK, true, string.Empty);
			}
		}

		/// <summary>
		/// App-request request. The id from GetHashCode is passed to Soomla, which returns it in
		/// the finished and failed events; this lets two such requests in flight each react only to
		/// their own result.
		/// </summary>
		public class FacebookAddAppRequestRequest : FacebookRequest
		{
			private FacebookHelper.AddAppRequestSuccess _successAction;
			private FacebookHelper.AddAppRequestFailed _failedAction;
			private int _internalRequestId;
			private string _message;
			private string[] _requestees;
			private string _extraData;
			private string _dialogTitle;

			public FacebookAddAppRequestRequest(
				string message, string[] requestees, string extraData, string dialogTitle, 
				FacebookHelper.AddAppRequestSuccess success, FacebookHelper.AddAppRequestFailed failed
			) :
			base()
			{
				this._message = message;
				this._requestees = requestees;
				this._extraData = extraData;
				this._dialogTitle = dialogTitle;
				this._successAction = success;
				this._failedAction = failed;
				// The base classes do not override GetHashCode, so this is the object's default
				// identity hash. The same value goes to Soomla in RunRequest and is compared in
				// both wrappers.
				this._internalRequestId = GetHashCode();
			}

			/// <summary>
			/// A result carrying another id is ignored, and this request stays subscribed, so one
			/// request's result never ends another.
			/// </summary>
			private void SuccessWrapper(int internalRequestId, string requestId, List<string> recipients)
			{
				if(internalRequestId != _internalRequestId)
				{
					return;
				}

				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(requestId, recipients);
				}
			}
			
			private void FailedWrapper(int internalRequestId, string message)
			{
				if(internalRequestId != _internalRequestId)
				{
					return;
				}

				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnAddAppRequestFailed += FailedWrapper;
				FacebookHelper.OnAddAppRequestFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnAddAppRequestFailed -= FailedWrapper;
				FacebookHelper.OnAddAppRequestFinished -= SuccessWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.AddAppRequest(Provider.FACEBOOK, _internalRequestId, _message, _requestees, _extraData, _dialogTitle);
			}
		}

		/// <summary>
		/// App-invite request with three outcomes: success, failure and cancel. Each of them
		/// detaches the handlers and clears the pending flag before calling its callback.
		/// </summary>
		public class FacebookAppInviteRequest : FacebookRequest
		{
			private FacebookHelper.AppInviteSuccess _successAction;
			private FacebookHelper.AppInviteFailed _failedAction;
			private FacebookHelper.AppInviteCanceled _canceledAction;
			private Uri _appLinkUrl;
			private Uri _previewImageUrl;
			
			public FacebookAppInviteRequest(Uri appLinkUrl, Uri previewImageUrl,
			                                 FacebookHelper.AppInviteSuccess success, FacebookHelper.AppInviteFailed failed, FacebookHelper.AppInviteCanceled canceled) : base()
			{
				this._appLinkUrl = appLinkUrl;
				this._previewImageUrl = previewImageUrl;
				this._successAction = success;
				this._failedAction = failed;
				this._canceledAction = canceled;
			}
			
			/// <summary>
			/// The invite events carry no id, so any pending invite request finishes on the first
			/// invite result of any kind.
			/// </summary>
			private void SuccessWrapper()
			{
				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction();
				}
			}
			
			private void FailedWrapper(string message)
			{
				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(message);
				}
			}
			
			private void CanceledWrapper()
			{
				ClearEvents();

				if (this._canceledAction != null)
				{
					this._canceledAction();
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnAppInviteFailed += FailedWrapper;
				FacebookHelper.OnAppInviteFinished += SuccessWrapper;
				FacebookHelper.OnAppInviteCanceled += CanceledWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnAppInviteFailed -= FailedWrapper;
				FacebookHelper.OnAppInviteFinished -= SuccessWrapper;
				FacebookHelper.OnAppInviteCanceled -= CanceledWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.AddAppInvite(Provider.FACEBOOK, _appLinkUrl, _previewImageUrl);
			}
		}

		/// <summary>
		/// Reads the app link through Soomla and passes the returned dictionary through to the
		/// caller unchanged.
		/// </summary>
		public class FacebookGetAppLinkRequest : FacebookRequest
		{
			private FacebookHelper.GetAppLinkSuccess _successAction;
			private FacebookHelper.GetAppLinkFailed _failedAction;
			
			public FacebookGetAppLinkRequest(FacebookHelper.GetAppLinkSuccess success, FacebookHelper.GetAppLinkFailed failed) : base()
			{
				this._successAction = success;
				this._failedAction = failed;
			}
			
			private void SuccessWrapper(IDictionary<string, object> returnValue)
			{
				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(returnValue);
				}
			}
			
			private void FailedWrapper(string message)
			{
				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnGetAppLinkFailed += FailedWrapper;
				FacebookHelper.OnGetAppLinkFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnGetAppLinkFailed -= FailedWrapper;
				FacebookHelper.OnGetAppLinkFinished -= SuccessWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.GetAppLink(Provider.FACEBOOK);
			}
		}

		/// <summary>
		/// Fetches deferred app-link data through Soomla and hands the dictionary to the caller
		/// without changes.
		/// </summary>
		public class FacebookFetchDeferredAppLinkDataRequest : FacebookRequest
		{
			private FacebookHelper.FetchDeferredAppLinkDataSuccess _successAction;
			private FacebookHelper.FetchDeferredAppLinkDataFailed _failedAction;
			
			public FacebookFetchDeferredAppLinkDataRequest(FacebookHelper.FetchDeferredAppLinkDataSuccess success, FacebookHelper.FetchDeferredAppLinkDataFailed failed) : base()
			{
				this._successAction = success;
				this._failedAction = failed;
			}
			
			private void SuccessWrapper(IDictionary<string, object> returnValue)
			{
				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(returnValue);
				}
			}
			
			private void FailedWrapper(string message)
			{
				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnFetchDeferredAppLinkDataFailed += FailedWrapper;
				FacebookHelper.OnFetchDeferredAppLinkDataFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnFetchDeferredAppLinkDataFailed -= FailedWrapper;
				FacebookHelper.OnFetchDeferredAppLinkDataFinished -= SuccessWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.FetchDeferredAppLinkData(Provider.FACEBOOK);
			}
		}


		/// <summary>
		/// Read-permission request. Results are matched by permission name, so requests for
		/// different permissions can be pending at the same time.
		/// </summary>
		public class FacebookRequestNewReadPermissionRequest : FacebookRequest
		{
			private FacebookHelper.PermissionSuccess _successAction;
			private FacebookHelper.PermissionFailed _failedAction;
			private string _permission;
			
			
			public FacebookRequestNewReadPermissionRequest(string permission, FacebookHelper.PermissionSuccess success, FacebookHelper.PermissionFailed failed) : base()
			{
				this._successAction = success;
				this._failedAction = failed;
				this._permission = permission;
			}
			
			/// <summary>
			/// Example: a pending request for "user_friends" ignores a success event for another
			/// permission and stays subscribed until an event for "user_friends" arrives.
			/// </summary>
			private void SuccessWrapper(string permission)
			{
				if(!permission.Equals(this._permission))
				{
					return;
				}

				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(permission);
				}
			}
			
			private void FailedWrapper(string permission, string message)
			{
				if(!permission.Equals(this._permission))
				{
					return;
				}

				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(permission, message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnPermissionFailed += FailedWrapper;
				FacebookHelper.OnPermissionFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnPermissionFailed -= FailedWrapper;
				FacebookHelper.OnPermissionFinished -= SuccessWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.RequestNewReadPermission(Provider.FACEBOOK, _permission);
			}
		}

		/// <summary>
		/// Removes app requests by id. Soomla reports the outcome in one finished event that holds
		/// a success list and a failure dictionary, so this request has no separate failure path.
		/// </summary>
		public class FacebookRemoveAppRequestsRequest : FacebookRequest
		{
			private FacebookHelper.RemoveAppRequestsFinished _finishAction;
			private string[] _requestIds;
			private int _internalRequestId;
			
			public FacebookRemoveAppRequestsRequest(string[] requestIds, FacebookHelper.RemoveAppRequestsFinished finish) : base()
			{
				this._finishAction = finish;
				this._requestIds = requestIds;
				this._internalRequestId = GetHashCode();
			}
			
			/// <summary>
			/// The id from GetHashCode goes out in RunRequest and comes back here, so only this
			/// object's result is taken.
			/// </summary>
			private void FinishWrapper(int internalRequestId, List<string> successList, Dictionary<string, string> failedDict)
			{
				if(internalRequestId != this._internalRequestId)
				{
					return;
				}

				ClearEvents();
				
				if (this._finishAction != null)
				{
					this._finishAction(successList, failedDict);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnRemoveAppRequestsFinished += FinishWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnRemoveAppRequestsFinished -= FinishWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.RemoveAppRequests(Provider.FACEBOOK, this._internalRequestId, this._requestIds);
			}
		}

		/// <summary>
		/// Removes the app requests from one requester. Results are matched by requester string, so
		/// requests for different requesters can be pending at once.
		/// </summary>
		public class FacebookRemoveAppRequestsFromFbuidRequest : FacebookRequest
		{
			private FacebookHelper.RemoveAppRequestsFromFbuidFinished _finishAction;
			private FacebookHelper.RemoveAppRequestsFromFbuidFailed _failedAction;
			private string _requester;
			
			public FacebookRemoveAppRequestsFromFbuidRequest(string requester, FacebookHelper.RemoveAppRequestsFromFbuidFinished finish, FacebookHelper.RemoveAppRequestsFromFbuidFailed failed) : base()
			{
				this._requester = requester;
				this._finishAction = finish;
				this._failedAction = failed;
			}
			
			/// <summary>
			/// A result for another requester is ignored and this request keeps listening.
			/// </summary>
			private void FinishWrapper(string requester, List<string> successList, Dictionary<string, string> failedDict)
			{
				if(!requester.Equals(this._requester))
				{
					return;
				}

				ClearEvents();
				
				if (this._finishAction != null)
				{
					this._finishAction(requester, successList, failedDict);
				}
			}
			
			private void FailedWrapper(string requester, string message)
			{
				if(!requester.Equals(this._requester))
				{
					return;
				}

				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(requester, message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnRemoveAppRequestsFromUserIdFinished += FinishWrapper;
				FacebookHelper.OnRemoveAppRequestsFromUserIdFailed += FailedWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnRemoveAppRequestsFromUserIdFinished -= FinishWrapper;
				FacebookHelper.OnRemoveAppRequestsFromUserIdFailed -= FailedWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.RemoveAppRequestsFromUserId(Provider.FACEBOOK, this._requester);
			}
		}

		/// <summary>
		/// Fetches one app request by id. Results are matched on the request id string in both
		/// wrappers.
		/// </summary>
		public class FacebookGetAppRequestRequest : FacebookRequest
		{
			private FacebookHelper.GetAppRequestSuccess _successAction;
			private FacebookHelper.GetAppRequestFailed _failedAction;
			private string _requestId;
			
			public FacebookGetAppRequestRequest(string requestId, FacebookHelper.GetAppRequestSuccess success, FacebookHelper.GetAppRequestFailed failed) : base()
			{
				this._requestId = requestId;
				this._successAction = success;
				this._failedAction = failed;
			}
			
			private void SuccessWrapper(string requestId, JSONObject requestJson)
			{
				if(!requestId.Equals(this._requestId))
				{
					return;
				}

				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(requestId, requestJson);
				}
			}
			
			private void FailedWrapper(string requestId, string message)
			{
				if(!requestId.Equals(this._requestId))
				{
					return;
				}
				
				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(requestId, message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnGetAppRequestFailed += FailedWrapper;
				FacebookHelper.OnGetAppRequestFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnGetAppRequestFailed -= FailedWrapper;
				FacebookHelper.OnGetAppRequestFinished -= SuccessWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.GetAppRequest(Provider.FACEBOOK, _requestId);
			}
		}

		/// <summary>
		/// Fetches every app request. There is no filter, so any pending request of this kind
		/// finishes on the first result.
		/// </summary>
		public class FacebookGetAllAppRequestsRequest : FacebookRequest
		{
			private FacebookHelper.GetAllAppRequestsSuccess _successAction;
			private FacebookHelper.GetAllAppRequestsFailed _failedAction;
			
			public FacebookGetAllAppRequestsRequest(FacebookHelper.GetAllAppRequestsSuccess success, FacebookHelper.GetAllAppRequestsFailed failed) : base()
			{
				this._successAction = success;
				this._failedAction = failed;
			}
			
			private void SuccessWrapper(List<JSONObject> requests)
			{
				ClearEvents();
				
				if (this._successAction != null)
				{
					this._successAction(requests);
				}
			}
			
			private void FailedWrapper(string message)
			{
				ClearEvents();
				
				if (this._failedAction != null)
				{
					this._failedAction(message);
				}
			}
			
			protected override void RegisterEvents()
			{
				FacebookHelper.OnGetAllAppRequestsFailed += FailedWrapper;
				FacebookHelper.OnGetAllAppRequestsFinished += SuccessWrapper;
			}
			
			protected override void UnregisterEvents()
			{
				FacebookHelper.OnGetAllAppRequestsFailed -= FailedWrapper;
				FacebookHelper.OnGetAllAppRequestsFinished -= SuccessWrapper;
			}
			
			protected override void RunRequest()
			{
				SoomlaProfile.GetAllAppRequest(Provider.FACEBOOK);
			}
		}
		
		/// <summary>
		/// Composite request that makes sure the user is logged in before it submits another
		/// request. It registers no handlers of its own. Its Submit sets the pending flag, and the
		/// inner login or chained request clears it. Trace: when logged out, login starts; on
		/// success the login wrapper clears the flag, then PostLogin submits the chained request,
		/// which sets the flag again. On login failure the caller's loginFailed runs and the
		/// chained request is never submitted.
		/// </summary>
		public class FacebookPostLoginActionRequest : FacebookRequest
		{
			private FacebookRequest _postLoginRequest;
			private FacebookLoginRequest _loginRequest;
			
			public FacebookPostLoginActionRequest(FacebookRequest postLoginRequest, FacebookHelper.LoginFailed loginFailed) : base()
			{
				// PostLogin is the login request's success callback, so the chained request starts
				// only after a successful login; the profile argument is ignored.
				this._loginRequest = new FacebookLoginRequest(PostLogin, loginFailed);
				this._postLoginRequest = postLoginRequest;
			}
			
			private void PostLogin(FBUserProfile userProfile)
			{
				if(this._postLoginRequest != null)
				{
					this._postLoginRequest.Submit();
				}
			}
			
			protected override void RunRequest()
			{
				if(!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
				{
					_loginRequest.Submit();
				}
				else
				{
					// Already logged in: the stored Soomla profile is wrapped and PostLogin runs
					// at once, so the chained request starts inside this same Submit call.
					PostLogin(new FBUserProfile(SoomlaProfile.S8GetStoredUserProfile(Provider.FACEBOOK)));
				}
			}
		}
		
		/// <summary>
		/// Composite request that makes sure a read permission is granted before another request
		/// runs. When the user is logged out or lacks the permission, it asks for the permission;
		/// otherwise it submits the chained request directly. A logged-out user goes straight to
		/// RequestNewReadPermission, with no separate login request here.
		/// </summary>
		public class FacebookPostPermissonCheckActionRequest : FacebookRequest
		{
			private FacebookRequest _postCheckRequest;
			private FacebookRequestNewReadPermissionRequest _permissionRequest;
			private string _permission;
			
			public FacebookPostPermissonCheckActionRequest(string permission, FacebookRequest postCheckRequest, FacebookHelper.PermissionFailed failed) : base()
			{
				// PostCheck is the permission request's success callback. failed can be null
				// (GetFriendsPlayingGame defaults it to null), which the permission wrapper
				// allows.
				this._permissionRequest = new FacebookRequestNewReadPermissionRequest(permission, PostCheck, failed);
				this._postCheckRequest = postCheckRequest;
				this._permission = permission;
			}
			
			private void PostCheck(string permission)
			{
				if (this._postCheckRequest != null)
				{
					this._postCheckRequest.Submit();
				}
			}
			
			protected override void RunRequest()
			{
				if (!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK) || !SoomlaProfile.HasReadPermission(Provider.FACEBOOK, _permission))
				{
					_permissionRequest.Submit();
				}
				else
				{
					PostCheck(this._permission);
				}
			}
		}

		// My permission for reading friends' info
		const string kUserFriendPermission = "user_friends";

		/// <summary>
		/// PlayerPrefs keys that HandleOnGameContextUpdated writes the server-supplied permission
		/// and field strings to.
		/// </summary>
		const string kPlayerPrefsFbPermissionsKey = "CachedFbPermissions";
		const string kPlayerPrefsFbFieldsRequestedKey = "CachedFbFieldsRequested";

		/// <summary>
		/// Graph URLs that start with this prefix are built with redirect=false. DownloadImage
		/// therefore treats them as JSON to resolve first, not as image data.
		/// </summary>
		const string kInGameFriendProfileUrlPrefix = "https://graph.facebook.com/";

		// The size of the side of the square we want the FB profile image to become if is changed to square
		// Large images
		public int fbProfileForceSquareSizeLarge = 200;
		// Normal sized images
		public int fbProfileForceSquareSizeNormal = 100;
		// Small images
		public int fbProfileForceSquareSizeSmall = 50;

		// Cache images downloaded for better performance
		protected Dictionary<string, Sprite> _cachedProfileImages = new Dictionary<string, Sprite>();
		/// <summary>
		/// Default sprites are keyed by asset name and never cleared. Profile sprites are keyed by
		/// the full request URL, and Logout clears them.
		/// </summary>
		protected Dictionary<string, Sprite> _cachedDefaultImages = new Dictionary<string, Sprite>();

		// Cache invitable friends
		protected List<FBUserProfile> _cachedInvitableFriends = null;
		/// <summary>
		/// Set from TimeUtils.Now when an invitable-contacts fetch succeeds. GetInvitableFriends
		/// adds FbInvitableFriendRefreshDelay to it, so both values must use the same time unit.
		/// </summary>
		protected long _cachedInvitableFriendsTimestamp = 0;

		// Event declarations
		public delegate void LoginSuccess(FBUserProfile userProfile);
		/// <summary>
		/// Each static delegate starts as an empty anonymous delegate in the static constructor, so
		/// the handlers can invoke it with no null check even when no request is subscribed.
		/// </summary>
		private static LoginSuccess OnLoginFinished;
		
		public delegate void LoginFailed(string message, bool userCancelled);
		private static LoginFailed OnLoginFailed;
		
		public delegate void LoginCancelled();
		
		public delegate void LogoutSuccess();
		private static LogoutSuccess OnLogoutFinished;
		
		public delegate void LogoutFailed(string message);
		private static LogoutFailed OnLogoutFailed;
		
		public delegate void ContactsSuccess(List<FBUserProfile> contactsData);
		private static ContactsSuccess OnGetContactsFinished;
		
		public delegate void ContactsFailed(string message);
		private static ContactsFailed OnGetContactsFailed;
		
		/// <summary>
		/// These use the contacts delegate types but are separate fields, so contacts and
		/// invitable-contacts requests never receive each other's results.
		/// </summary>
		private static ContactsSuccess OnGetInvitableContactsFinished;
		private static ContactsFailed OnGetInvitableContactsFailed;
		
		public delegate void AddAppRequestSuccess(string requestId, List<string> recipients);
		/// <summary>
		/// The internal delegate adds the id that the request object matches on; its wrapper strips
		/// the id before calling the public AddAppRequestSuccess.
		/// </summary>
		private delegate void AddAppRequestSuccessInternal(int internalRequestId, string requestId, List<string> recipients);
		private static AddAppRequestSuccessInternal OnAddAppRequestFinished;
		
		public delegate void AddAppRequestFailed(string message);
		private delegate void AddAppRequestFailedInternal(int internalRequestId, string message);
		private static AddAppRequestFailedInternal OnAddAppRequestFailed;
		
		public delegate void AppInviteSuccess();
		private static AppInviteSuccess OnAppInviteFinished;
		
		public delegate void AppInviteFailed(string message);
		private static AppInviteFailed OnAppInviteFailed;
		
		public delegate void AppInviteCanceled();
		private static AppInviteCanceled OnAppInviteCanceled;
		
		public delegate void GetAppLinkSuccess(IDictionary<string, object> returnValue);
		private static GetAppLinkSuccess OnGetAppLinkFinished;
		
		public delegate void GetAppLinkFailed(string meessage);
		private static GetAppLinkFailed OnGetAppLinkFailed;		
		
		public delegate void FetchDeferredAppLinkDataSuccess(IDictionary<string, object> returnValue);
		private static FetchDeferredAppLinkDataSuccess OnFetchDeferredAppLinkDataFinished;
		
		public delegate void FetchDeferredAppLinkDataFailed(string message);
		private static FetchDeferredAppLinkDataFailed OnFetchDeferredAppLinkDataFailed;
		
		public delegate void PermissionSuccess(string permission);
		private static PermissionSuccess OnPermissionFinished;
		
		public delegate void PermissionFailed(string permission, string message);
		private static PermissionFailed OnPermissionFailed;

		public delegate void RemoveAppRequestsFinished(List<string> successList, Dictionary<string, string> failedDict);
		/// <summary>
		/// The internal form carries the hash-code id that FacebookRemoveAppRequestsRequest
		/// compares before it hands the lists to the caller's RemoveAppRequestsFinished.
		/// </summary>
		private delegate void RemoveAppRequestsFinishedInternal(int internalRequestId, List<string> successList, Dictionary<string, string> failedDict);
		private static RemoveAppRequestsFinishedInternal OnRemoveAppRequestsFinished;

		public delegate void RemoveAppRequestsFromFbuidFinished(string requester, List<string> successList, Dictionary<string, string> failedDict);
		public delegate void RemoveAppRequestsFromFbuidFailed(string requester, string message);
		private static RemoveAppRequestsFromFbuidFailed OnRemoveAppRequestsFromUserIdFailed;
		private static RemoveAppRequestsFromFbuidFinished OnRemoveAppRequestsFromUserIdFinished;

		public delegate void GetAppRequestFailed(string requestId, string message);
		private static GetAppRequestFailed OnGetAppRequestFailed;

		public delegate void GetAppRequestSuccess(string requestId, JSONObject requestJson);
		private static GetAppRequestSuccess OnGetAppRequestFinished;

		public delegate void GetAllAppRequestsFailed(string message);
		private static GetAllAppRequestsFailed OnGetAllAppRequestsFailed;

		public delegate void GetAllAppRequestsSuccess(List<JSONObject> requests);
		private static GetAllAppRequestsSuccess OnGetAllAppRequestsFinished;

		/// <summary>
		/// Stored by Logout and exposed through IsSilentLogOut; nothing in this class branches on
		/// it.
		/// </summary>
		private bool _silentLogOut = false;
		/// <summary>
		/// True from any Submit until a request calls ClearEvents or the post-resume check gives
		/// up. Nothing here checks the platform, so the flag is set on every platform.
		/// </summary>
		private bool _waitingForFBCallbackAndroid = false;

		/// <summary>
		/// Static so that Soomla is initialized only once, even if the singleton object is
		/// destroyed and a new one runs Start.
		/// </summary>
		private static bool initialized = false;

		/// <summary>
		/// Set by HandleSoomlaInitialized. LogAppEvent drops events until it is true.
		/// </summary>
		public static bool soomlaInitialized = false;

		//PUBLIC FIELDS/PROPERTIES
		
		public bool IsConnected
		{
			get
			{
				// Needs both the Soomla Facebook login and the game's own social sign-on. If
				// Soomla is logged in but sign-on is not, this is false, MyFBProfile returns the
				// null profile, and Login still submits a login request.
				return this.IsFacebookSDKConnected && this.IsSociallySignedIn;
			}
		}

		public bool IsFacebookSDKConnected
		{
			get
			{
				return SoomlaProfile.IsLoggedIn(Provider.FACEBOOK);
			}
		}
		
		public bool IsSociallySignedIn
		{
			get
			{
				return FacebookSocialSignOnHelper.Instance.IsSignedIn();
			}
		}
		
		public FBUserProfile MyFBProfile
		{
			get
			{
				if (this.IsConnected)
				{
					// A new wrapper is built on each read; when not connected, a
					// NullUserProfile-based profile is returned instead of null.
					return new FBUserProfile(SoomlaProfile.S8GetStoredUserProfile(Provider.FACEBOOK));
				}
				
				return new FBUserProfile(new NullUserProfile(Provider.FACEBOOK));
			}
		}

		public string MyAccessToken
		{
			get
			{
				// Null when not connected or when the Facebook SDK has no current token; callers
				// must handle null.
				if (this.IsConnected)
				{
					if(Facebook.Unity.AccessToken.CurrentAccessToken != null)
					{
						return Facebook.Unity.AccessToken.CurrentAccessToken.TokenString;
					}
				}
				
				return null;
			}
		}

		public string MyUserId
		{
			get
			{
				// Same rule as MyAccessToken: the user id comes from the current token and is null
				// unless connected.
				if (this.IsConnected)
				{
					if(Facebook.Unity.AccessToken.CurrentAccessToken != null)
					{
						return Facebook.Unity.AccessToken.CurrentAccessToken.UserId;
					}
				}
				
				return null;
			}
		}

		public bool IsSilentLogOut
		{
			get
			{
				return _silentLogOut;
			}
		}

		//STATIC METHODS

		static FacebookHelper()
		{
			// Every internal delegate gets an empty handler, so the On* invocations in the
			// handlers never see a null delegate.
			OnLoginFailed = delegate(string a, bool b){};
			OnLoginFinished = delegate(FBUserProfile a){};
			OnLogoutFailed = delegate(string a){};
			OnLogoutFinished = delegate(){};
			OnGetContactsFailed = delegate(string a) {};
			OnGetContactsFinished = delegate(List<FBUserProfile> a) {};
			OnGetInvitableContactsFailed = delegate(string a) {};
			OnGetInvitableContactsFinished = delegate(List<FBUserProfile> a) {};
			OnAddAppRequestFailed = delegate(int a, string b) {};
			OnAddAppRequestFinished = delegate(int a, string b, List<string> c) {};
			OnAppInviteFailed = delegate(string a) {};
			OnAppInviteFinished = delegate() {};
			OnAppInviteCanceled = delegate() {};
			OnGetAppLinkFailed = delegate(string a) {};
			OnGetAppLinkFinished = delegate(IDictionary<string, object> a) {};
			OnFetchDeferredAppLinkDataFailed = delegate(string a) {};
			OnFetchDeferredAppLinkDataFinished = delegate(IDictionary<string, object> a) {};
			OnPermissionFailed = delegate(string a, string b) {};
			OnPermissionFinished = delegate(string a) {};
			OnRemoveAppRequestsFinished = delegate(int a, List<string> b, Dictionary<string, string> c) {};
			OnRemoveAppRequestsFromUserIdFailed = delegate(string a, string b) {};
			OnRemoveAppRequestsFromUserIdFinished = delegate(string a, List<string> b, Dictionary<string, string> c) {};
			OnGetAppRequestFailed = delegate(string a, string b) {};
			OnGetAppRequestFinished = delegate(string a, JSONObject b) {};
			OnGetAllAppRequestsFailed = delegate(string a) {};
			OnGetAllAppRequestsFinished = delegate(List<JSONObject> a) {};
			
			// Runs once, before the first use of the type, so these start false before any
			// instance's Start reads them.
			initialized = false;
			soomlaInitialized = false;

			// Starts with an empty handler, so CheckIfWaitingForFBCallbackAfterPause can invoke it
			// even when no listener has subscribed.
			_fbAppDiedCallback = delegate(){};
		}

		// FB APP RESTART HANDLING CODE - BEGIN
		
		private static Action _fbAppDiedCallback;
		
		/// <summary>
		/// Custom accessors combine and remove listeners under a lock on the type object, so
		/// concurrent subscribes cannot lose each other's change; invoking the delegate does not
		/// take this lock.
		/// </summary>
		public static event Action FBAppDiedCallback
		{
			add 
			{
				lock (typeof (FacebookHelper)) 
				{
					_fbAppDiedCallback = (Action) Delegate.Combine (_fbAppDiedCallback, value);
				}
			}
			
			remove 
			{
				lock (typeof (FacebookHelper)) 
				{
					_fbAppDiedCallback = (Action) Delegate.Remove (_fbAppDiedCallback, value);
				}
			}
		}
	
		// CLASS METHODS
		
		private void OnApplicationPause(bool pause)
		{
			//NOTE: per soomla, when logging into FB, they launch a web activity. This activity
			//causes the app to pause. Upon the activity closing, the app unpauses and an event
			//is not delivered to the sdk with the result. Therefore, for android, we are using a
			//timer to force a check for the callback. If it has been more than 2 seconds, we follow
			//the death process.

			if (!pause && _waitingForFBCallbackAndroid)
			{
				// Runs only on resume (pause is false) while a callback is pending; pausing itself
				// starts nothing.
				StartCoroutine(CheckIfWaitingForFBCallbackAfterPause());
			}
		}
		
		/// <summary>
		/// Waits two seconds after resume. If no request wrapper has cleared the flag in that time,
		/// it alerts the died listeners and clears the flag. Example: a login result that arrives
		/// 1.5 s after resume clears the flag, so nothing fires; with no result by 2 s the
		/// listeners run. The pending request stays subscribed either way.
		/// </summary>
		private IEnumerator CheckIfWaitingForFBCallbackAfterPause()
		{
			yield return new WaitForSeconds(2f);
			
			if (_waitingForFBCallbackAndroid)
			{
				_fbAppDiedCallback();
				this._waitingForFBCallbackAndroid = false;
			}
		}
		
		/// <summary>
		/// Returns without doing anything when already connected. The success callback is null, so
		/// a successful login is seen only through the Soomla event handlers and the stored
		/// profile.
		/// </summary>
		public void Login(FacebookHelper.LoginFailed failedAction)
		{
			if (this.IsConnected)
			{
				return;
			}
			
			FacebookHelper.FacebookLoginRequest facebookLoginRequest = new FacebookHelper.FacebookLoginRequest(null, failedAction);
			facebookLoginRequest.Submit();
		}

		/// <summary>
		/// The silent flag and the sprite cache are reset before the connection check, so they
		/// change even when the SDK is not logged in. The invitable-friends cache is cleared only
		/// by the logout result handlers.
		/// </summary>
		public void Logout(FacebookHelper.LogoutFailed failedAction, bool silentLogOut = false)
		{
			this._silentLogOut = silentLogOut;
			_cachedProfileImages.Clear();

			if(!IsFacebookSDKConnected)
			{
				return;
			}

			FacebookHelper.FacebookLogoutRequest facebookLogoutRequest = new FacebookHelper.FacebookLogoutRequest(failedAction);
			facebookLogoutRequest.Submit();
		}
		
		/// <summary>
		/// Chains a contacts request behind a "user_friends" permission check, so the friends list
		/// is requested only once that permission has been granted.
		/// </summary>
		public void GetFriendsPlayingGame(FacebookHelper.ContactsSuccess contactSuccessAction, FacebookHelper.ContactsFailed contactFailedAction, FacebookHelper.PermissionFailed permissionFailedAction = null)
		{
			FacebookHelper.FacebookGetContactRequest facebookContactRequest = new FacebookHelper.FacebookGetContactRequest(contactSuccessAction, contactFailedAction);
			FacebookHelper.FacebookPostPermissonCheckActionRequest postPermissionRequest = new FacebookHelper.FacebookPostPermissonCheckActionRequest(kUserFriendPermission, facebookContactRequest, permissionFailedAction);
			postPermissionRequest.Submit();
		}
		
		/// <summary>
		/// The cache is refreshed on forceRefresh, when too old, or when null or empty. Example:
		/// timestamp 1000 and delay 300. At now 1200 with a non-empty cache, the cached list is
		/// returned; at now 1301 a new fetch starts. An empty list always triggers a fetch.
		/// </summary>
		public void GetInvitableFriends(FacebookHelper.ContactsSuccess contactsSuccessAction, FacebookHelper.ContactsFailed contactFailedAction, FacebookHelper.PermissionFailed permissionFailedAction = null, bool forceRefresh = false)
		{
			bool needRefresh = forceRefresh ||
								TimeUtils.Now > this._cachedInvitableFriendsTimestamp + GameContextModel<ISharedConstants, SharedConstants>.Instance.FbInvitableFriendRefreshDelay ||
								this._cachedInvitableFriends == null ||
								this._cachedInvitableFriends.Count == 0;

			if (needRefresh)
			{
				FacebookHelper.FacebookGetInvitableContactRequest facebookContactRequest = new FacebookHelper.FacebookGetInvitableContactRequest(contactsSuccessAction, contactFailedAction);
				FacebookHelper.FacebookPostPermissonCheckActionRequest postPermissionRequest = new FacebookHelper.FacebookPostPermissonCheckActionRequest(kUserFriendPermission, facebookContactRequest, permissionFailedAction);
				postPermissionRequest.Submit();
			}
			else
			{
				// The cached path calls back synchronously and skips the permission check. Here
				// the success callback is invoked without a null check.
				contactsSuccessAction(_cachedInvitableFriends);
			}
		}
		
		/// <summary>
		/// Null result callbacks are replaced with no-op delegates. The method takes dialogTitle
		/// before extraData, while the request constructor takes extraData first; the call below
		/// passes them in the constructor's order.
		/// </summary>
		public void AddAppRequest(string message, string[] requestees, string dialogTitle, string extraData, AddAppRequestSuccess requestSuccessAction = null, AddAppRequestFailed requestFailedAction = null, FacebookHelper.LoginFailed loginFailedAction = null)
		{
			if(requestSuccessAction == null)
			{
				requestSuccessAction = delegate(string a, List<string> b){};
			}
			
			if(requestFailedAction == null)
			{
				requestFailedAction = delegate(string a){};
			}
			
			FacebookHelper.FacebookAddAppRequestRequest facebookAddAppRequestRequest = new FacebookHelper.FacebookAddAppRequestRequest(message, requestees, extraData, dialogTitle, requestSuccessAction, requestFailedAction);
			FacebookHelper.FacebookPostLoginActionRequest postLoginRequest = new FacebookHelper.FacebookPostLoginActionRequest(facebookAddAppRequestRequest, loginFailedAction);
			postLoginRequest.Submit();
		}
		
		public void AppInvite(string appLinkUrl, string previewImageUrl, AppInviteSuccess appInviteSuccessAction, AppInviteFailed appInviteFailedAction, FacebookHelper.LoginFailed loginFailedAction = null, AppInviteCanceled canceledAction = null)
		{
			// The game's own player name is preferred, and the Facebook first name is used only
			// when that name is null or empty.
			var plainName = GameContextModel<IUserInfoMessage, UserInfo>.Instance.Name;
			
			if(string.IsNullOrEmpty(plainName))
			{
				// When not connected, MyFBProfile wraps a NullUserProfile, so this reads that
				// profile's first name.
				plainName = MyFBProfile.FirstName;
			}
			else
			{
				// we need just the first name. We have to split the player's name, there's no other way to do this.
				plainName = plainName.Split(new[]{' '})[0];
			}

			// https://developers.facebook.com/docs/applinks/requests
			// The picture will be popluated by OS and the fbuid will be populated by FB app
			string userIdAndName = string.Format("{0}?name={1}&fbuid={2}", appLinkUrl, plainName, AccessToken.CurrentAccessToken.UserId);
			Uri appLinkUri = null;
			Uri previewImageUri = null;
			
			// A URL that cannot be parsed, including a null previewImageUrl, is reported through
			// the failure callback with the text "Exception", and the method returns before any
			// login or invite starts.
			try
			{
				appLinkUri = new Uri(userIdAndName);
				previewImageUri = new Uri(previewImageUrl);
			}
			catch(Exception)
			{
				appInviteFailedAction("Exception");
				return;
			}
			
			FacebookHelper.FacebookAppInviteRequest facebookAppInviteRequest = new FacebookHelper.FacebookAppInviteRequest(appLinkUri, previewImageUri, appInviteSuccessAction, appInviteFailedAction, canceledAction);
			FacebookHelper.FacebookPostLoginActionRequest postLoginRequest = new FacebookHelper.FacebookPostLoginActionRequest(facebookAppInviteRequest, loginFailedAction);
			postLoginRequest.Submit();
		}
		
		public void GetAppLink(GetAppLinkSuccess successAction, GetAppLinkFailed failedAction)
		{
			// Not wrapped in a login check; the request runs whether or not the user is logged in.
			FacebookHelper.FacebookGetAppLinkRequest getAppLinkRequest = new FacebookHelper.FacebookGetAppLinkRequest(successAction, failedAction);
			getAppLinkRequest.Submit();
		}
		
		public void FetchDeferredAppLinkData(FetchDeferredAppLinkDataSuccess successAction, FetchDeferredAppLinkDataFailed failedAction)
		{
			// Also submitted directly, with no login or permission step in front.
			FacebookHelper.FacebookFetchDeferredAppLinkDataRequest fetchDeferedAppLinkDataRequest = new FacebookHelper.FacebookFetchDeferredAppLinkDataRequest(successAction, failedAction);
			fetchDeferedAppLinkDataRequest.Submit();
		}
		
		public void RemoveAppRequest(string[] requestIds, RemoveAppRequestsFinished requestFinishAction, FacebookHelper.LoginFailed loginFailedAction = null)
		{
			// Wrapped in a post-login request, so a logged-out user is asked to log in first and
			// removal starts only after a successful login.
			FacebookHelper.FacebookRemoveAppRequestsRequest facebookRemoveAppRequestRequest = new FacebookHelper.FacebookRemoveAppRequestsRequest(requestIds, requestFinishAction);
			FacebookHelper.FacebookPostLoginActionRequest postLoginRequest = new FacebookHelper.FacebookPostLoginActionRequest(facebookRemoveAppRequestRequest, loginFailedAction);
			postLoginRequest.Submit();
		}
		
		public void RemoveAppRequestFromFbuid(string requester, RemoveAppRequestsFromFbuidFinished requestFinishAction = null, RemoveAppRequestsFromFbuidFailed requestFailedAction = null, FacebookHelper.LoginFailed loginFailedAction = null)
		{
			// Both result callbacks may be null; the request's wrappers check for null before
			// calling them.
			FacebookHelper.FacebookRemoveAppRequestsFromFbuidRequest facebookRemoveAppRequestRequest = new FacebookHelper.FacebookRemoveAppRequestsFromFbuidRequest(requester, requestFinishAction, requestFailedAction);
			FacebookHelper.FacebookPostLoginActionRequest postLoginRequest = new FacebookHelper.FacebookPostLoginActionRequest(facebookRemoveAppRequestRequest, loginFailedAction);
			postLoginRequest.Submit();
		}
		
		public void GetAppRequest(string requestId, GetAppRequestSuccess requestSuccessAction, GetAppRequestFailed requestFailedAction, FacebookHelper.LoginFailed loginFailedAction = null)
		{
			// Login comes first; a login failure goes to loginFailedAction, and the app request is
			// then never fetched.
			FacebookHelper.FacebookGetAppRequestRequest facebookGetAppRequestRequest = new FacebookHelper.FacebookGetAppRequestRequest(requestId, requestSuccessAction, requestFailedAction);
			FacebookHelper.FacebookPostLoginActionRequest postLoginRequest = new FacebookHelper.FacebookPostLoginActionRequest(facebookGetAppRequestRequest, loginFailedAction);
			postLoginRequest.Submit();
		}
		
		public void GetAllAppRequests(GetAllAppRequestsSuccess requestSuccessAction, GetAllAppRequestsFailed requestFailedAction, FacebookHelper.LoginFailed loginFailedAction = null)
		{
			FacebookHelper.FacebookGetAllAppRequestsRequest facebookGetAllAppRequestsRequest = new FacebookHelper.FacebookGetAllAppRequestsRequest(requestSuccessAction, requestFailedAction);
			FacebookHelper.FacebookPostLoginActionRequest postLoginRequest = new FacebookHelper.FacebookPostLoginActionRequest(facebookGetAllAppRequestsRequest, loginFailedAction);
			postLoginRequest.Submit();
		}
		
		public void RequestNewReadPermission(string permission, PermissionSuccess permissionSuccessAction, PermissionFailed permissionFailedAction, FacebookHelper.LoginFailed loginFailedAction = null)
		{
			// Logs in first if needed, then requests the permission. Unlike
			// FacebookPostPermissonCheckActionRequest, this does not check whether the permission
			// is already granted.
			FacebookHelper.FacebookRequestNewReadPermissionRequest facebookRequestNewReadPermissionRequest = new FacebookHelper.FacebookRequestNewReadPermissionRequest(permission, permissionSuccessAction, permissionFailedAction);
			FacebookHelper.FacebookPostLoginActionRequest postLoginRequest = new FacebookHelper.FacebookPostLoginActionRequest(facebookRequestNewReadPermissionRequest, loginFailedAction);
			postLoginRequest.Submit();
		}
		
		/// <summary>
		/// Looks up the sprite cached under this URL, downloads it if missing, and falls back to
		/// the default image when there is still no sprite. A null URL skips the lookup and goes
		/// straight to the fallback. A null target image still fills the caches.
		/// </summary>
		public IEnumerator DownloadProfileImage(string url, Image profileImage, string defaultImage = "guide_sam_thumb.png")
		{
			Sprite cachedSprite = null;
			
			if(url != null)
			{
				// Cache lookup is by the exact URL string, so the same picture requested with
				// another size or square setting is downloaded again.
				cachedSprite = _cachedProfileImages.GetValueOrDefault(url);

				if (cachedSprite == null)
				{
					// Waits for DownloadImage to finish, then reads the cache again, because
					// DownloadImage stores its result in the cache and does not return it.
					yield return StartCoroutine(DownloadImage(url));
					cachedSprite = _cachedProfileImages.GetValueOrDefault(url);
				}
			}

			if (cachedSprite == null)
			{
				// Ensures the default sprite is in the default cache before it is assigned; if
				// loading fails, the lookup below finds nothing.
				yield return LoadDefaultSpriteForFbuid(defaultImage);

				if (profileImage != null)
				{
					profileImage.sprite = _cachedDefaultImages.GetValueOrDefault(defaultImage);
				}
			}
			else if (profileImage != null)
			{
				profileImage.sprite = cachedSprite;
			}
		}

		/// <summary>
		/// Same flow as the Image overload, except that the URL is not tested for null before the
		/// cache lookup.
		/// </summary>
		public IEnumerator DownloadProfileImage(string url, SpriteRenderer profileSprite, string defaultImage = "guide_sam_thumb.png")
		{
			Sprite cachedSprite = _cachedProfileImages.GetValueOrDefault(url);

			if (cachedSprite == null)
			{
				yield return StartCoroutine(DownloadImage(url));
				cachedSprite = _cachedProfileImages.GetValueOrDefault(url);
			}

			if (cachedSprite == null)
			{
				yield return LoadDefaultSpriteForFbuid(defaultImage);

				if (profileSprite != null)
				{
					profileSprite.sprite = _cachedDefaultImages.GetValueOrDefault(defaultImage);
				}
			}
			else if (profileSprite != null)
			{
				profileSprite.sprite = cachedSprite;
			}
		}

		/// <summary>
		/// Downloads a picture into the profile cache. A Graph picture URL built with
		/// redirect=false returns JSON whose data.url is the real image address, so that JSON is
		/// fetched and parsed first. Any other URL is downloaded directly. The sprite is cached
		/// under the original URL, not the resolved one, so later lookups by the Graph URL find it.
		/// </summary>
		private IEnumerator DownloadImage(string url)
		{
			// Null or empty URLs (GraphProfilePictureUrlForFbuid returns empty for an empty fbuid)
			// download nothing; the caller then falls back to its default.
			if (string.IsNullOrEmpty(url))
			{
				yield break;
			}
			
			string imageLink = url;
			
			if(url.StartsWith(kInGameFriendProfileUrlPrefix))
			{
				WWW www = new WWW(url);
				yield return www;
				
				if(www.text == null)
				{
					yield break;
				}
				
				JSONObject data = JSONObject.Create(www.text, -2, false, false);
				
				// If the JSON lacks data.url, nothing is cached and the caller uses its default
				// image.
				if(data["data"] == null || data["data"]["url"] == null)
				{
					yield break;
				}
				
				imageLink = data["data"]["url"].str;
			}
			
			DownloadRequest<Texture2D> request = DownloadManager.Instance.DownloadAsset<Texture2D>(imageLink, false);

			// Yields every frame while the download is unfinished; once it is finished, MoveNext
			// is called and the loop goes on while it returns true.
			while (!request.IsFinished || request.MoveNext())
			{
				yield return null;
			}

			// give some tolerance for possibility of DownloadImage being called multiple times
			Sprite cachedSprite = null;
			// If another DownloadImage call for the same URL filled the cache first, the existing
			// sprite is kept. A failed download caches nothing.
			if ((cachedSprite = _cachedProfileImages.GetValueOrDefault(url)) == null
				&& request.Error == null)
			{
				Texture2D texture = request.DownloadAsset;
				// The sprite covers the whole texture with its pivot at the centre.
				Sprite image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

				_cachedProfileImages.Update(url, image);
			}
		}
		
		/// <summary>
		/// With an empty fbuid, only the default sprite is used. Otherwise the Graph URL is built
		/// and passed on. The defaultImage passed on here overrides DownloadProfileImage's own
		/// default name, so with null here no named fallback image is loaded.
		/// </summary>
		public IEnumerator DownloadProfileImageForFbuid(string fbuid, string size, Image profileImage, string defaultImage = null, bool forceSquare = true)
		{
			if (string.IsNullOrEmpty(fbuid))
			{
				yield return StartCoroutine(LoadDefaultSpriteForFbuid(defaultImage));

				if (profileImage != null)
				{
					profileImage.sprite = _cachedDefaultImages.GetValueOrDefault(defaultImage);
				}

				yield break;
			}

			string url = GraphProfilePictureUrlForFbuid(fbuid, size, forceSquare);
			yield return StartCoroutine(DownloadProfileImage(url, profileImage, defaultImage));
		}

		/// <summary>
		/// Unlike the Image variant, an empty fbuid with no default name returns at once and leaves
		/// the renderer's current sprite in place.
		/// </summary>
		public IEnumerator DownloadProfileSpriteForFbuid(string fbuid, string size, SpriteRenderer profileSprite, string defaultImage = null, bool forceSquare = true)
		{
			if (string.IsNullOrEmpty(fbuid))
			{
				if (string.IsNullOrEmpty(defaultImage))
				{
					yield break;
				}

				yield return StartCoroutine(LoadDefaultSpriteForFbuid(defaultImage));

				if (profileSprite != null)
				{
					profileSprite.sprite = _cachedDefaultImages.GetValueOrDefault(defaultImage);
				}

				yield break;
			}

			string url = GraphProfilePictureUrlForFbuid(fbuid, size, forceSquare);
			yield return StartCoroutine(DownloadProfileImage(url, profileSprite, defaultImage));
		}

		/// <summary>
		/// Loads a named default image once and caches it as a sprite. Empty names and names
		/// already cached return at once.
		/// </summary>
		private IEnumerator LoadDefaultSpriteForFbuid(string defaultImage)
		{
			if (string.IsNullOrEmpty(defaultImage))
			{
				yield break;
			}
			
			if (_cachedDefaultImages.ContainsKey(defaultImage))
			{
				yield break;
			}
			
			AssetLoadRequest request = AssetManager.Instance.LoadAsset(defaultImage, null, true);

			while (request.MoveNext())
			{
				yield return null;
			}

			// Checked again after the load, because two coroutines can load the same name at once.
			// Dictionary.Add throws on a duplicate key, so the second one must skip the add.
			// Failed loads cache nothing.
			if (_cachedDefaultImages.ContainsKey(defaultImage) == false && string.IsNullOrEmpty(request.Error))
			{
				Texture2D texture = request.Asset<Texture2D>();
				Sprite image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

				_cachedDefaultImages.Add(defaultImage, image);
			}
		}
		
		/// <summary>
		/// True only when user info is available, the first-login bonus was never received, the
		/// user has never logged in to Facebook, and the server constant enables the bonus. All
		/// four must hold.
		/// </summary>
		public bool ShouldAwardLoginIncentive()
		{
			return UserInfo.IsAvailable() &&
				GameContextModel<IUserInfoMessage, UserInfo>.Instance.ReceivedFbInitialLoginBonus == false &&
					GameContextModel<IUserInfoMessage, UserInfo>.Instance.LoggedInToFbAtLeastOnce == false &&
					GameContextModel<ISharedConstants, SharedConstants>.Instance.FacebookInitialLoginBonusEnabled;
		}
		
		/// <summary>
		/// Example: fbuid "42", size "large", forceSquare true gives the prefix followed by
		/// "42/picture?type=large&amp;width=200&amp;height=200&amp;redirect=false". Any size other
		/// than "large" or "normal", including the default "square", gets the small side of 50.
		/// With forceSquare false, width and height are left out. An empty fbuid returns an empty
		/// string.
		/// </summary>
		public string GraphProfilePictureUrlForFbuid(string fbuid, string size = "square", bool forceSquare = true)
		{
			if (string.IsNullOrEmpty(fbuid))
			{
				return string.Empty;
			}
			
			string url = kInGameFriendProfileUrlPrefix + fbuid + "/picture?type=" + size;
			
			if (forceSquare)
			{
				var sideSize = 0;
				switch (size) {
				case "large":
					sideSize = fbProfileForceSquareSizeLarge;
					break;
				case "normal":
					sideSize = fbProfileForceSquareSizeNormal;
					break;
				default:
					sideSize = fbProfileForceSquareSizeSmall;
					break;
				}
				
				// Both width and height get the same value, so the requested picture is square
				// whatever size it would have had.
				url += "&width=" + sideSize + "&height=" + sideSize;
			}
			
			// this is set so we do not have to go through a needless url connection cycle just for the JSON response. Becuase Unity's WWW just
			// works on a GET url and returns a WWW object, the only way to get the url that we need is to download it at publish time. This is
			// really annoying since other plateforms put the url directly in the JSON object published. This prevents an embedded object from going
			// stale.
			
			url += "&redirect=false";
			
			return url;
		}

		/// <summary>
		/// Maps the game's event types to Facebook's standard mobile event names. LogAppEvent
		/// indexes this map directly, so logging a type with no entry throws KeyNotFoundException.
		/// </summary>
		private Dictionary<AppEventType, string> _appEventStringMap = new Dictionary<AppEventType, string>()
		{
			{AppEventType.AchievedLevel, "fb_mobile_level_achieved"},
			{AppEventType.ActivatedApp, "fb_mobile_activate_app"},
			{AppEventType.AddedPaymentInfo, "fb_mobile_add_payment_info"},
			{AppEventType.AddedToCart, "fb_mobile_add_to_cart"},
			{AppEventType.AddedToWishlist, "fb_mobile_add_to_wishlist"},
			{AppEventType.CompletedRegistration, "fb_mobile_complete_registration"},
			{AppEventType.CompletedTutorial, "fb_mobile_tutorial_completion"},
			{AppEventType.InitiatedCheckout, "fb_mobile_initiated_checkout"},
			{AppEventType.Purchased, "fb_mobile_purchase"},
			{AppEventType.Rated, "fb_mobile_rate"},
			{AppEventType.Searched, "fb_mobile_search"},
			{AppEventType.SpentCredits, "fb_mobile_spent_credits"},
			{AppEventType.UnlockedAchievement, "fb_mobile_achievement_unlocked"},
			{AppEventType.ViewedContent, "fb_mobile_content_view"},
		};
		
		/// <summary>
		/// Events logged before Soomla reports initialization are dropped, not queued.
		/// </summary>
		public void LogAppEvent(AppEventType logEventType, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			if(soomlaInitialized)
			{
				SoomlaProfile.LogAppEvent(Provider.FACEBOOK, _appEventStringMap[logEventType], valueToSum, parameters);
			}
		}
		
		/// <summary>
		/// Soomla is initialized and the init handler subscribed only on the first Start across
		/// instances, but the result and game-context handlers are registered on every Start, to
		/// pair with the removal in OnDestroy.
		/// </summary>
		private void Start()
		{
			if(!initialized)
			{
				SoomlaProfile.Initialize();
				ProfileEvents.OnSoomlaProfileInitialized += HandleSoomlaInitialized;
				initialized = true;
			}
			
			// Register events
			RegisterSoomlaEvents();
			RegisterS8Events();
		}
		
		/// <summary>
		/// Handlers are removed before base.OnDestroy, so Soomla events stop reaching this object
		/// as it is destroyed.
		/// </summary>
		protected override void OnDestroy()
		{
			// Unregister events
			UnregisterSoomlaEvents();
			UnregisterS8Events();
			
			base.OnDestroy();
		}
		
		private void RegisterS8Events()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}
		
		private void UnregisterS8Events()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}
		
		/// <summary>
		/// When an update includes "AppConstants", the permission and field strings are copied into
		/// PlayerPrefs. An empty value leaves the previously stored string as it was.
		/// </summary>
		private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			if(updatedKeys.ContainsKey("AppConstants")) {
				var fbPermissions = GameContextModel<ISharedConstants, SharedConstants>.Instance.FbPermissions;
				if(!string.IsNullOrEmpty(fbPermissions)) {
					PlayerPrefs.SetString(kPlayerPrefsFbPermissionsKey, fbPermissions);
				}
				
				var fbFieldsRequested = GameContextModel<ISharedConstants, SharedConstants>.Instance.FbFieldsRequested;
				if(!string.IsNullOrEmpty(fbFieldsRequested)) {
					PlayerPrefs.SetString(kPlayerPrefsFbFieldsRequestedKey, fbFieldsRequested);
				}
			}
		}
		
		/// <summary>
		/// Each Soomla profile event is routed to one handler below, which filters for Facebook and
		/// fires the matching internal delegate.
		/// </summary>
		private void RegisterSoomlaEvents()
		{
			ProfileEvents.OnLoginCancelled += HandleLoginCanceled;
			ProfileEvents.OnLoginFailed += HandleLoginFailed;
			ProfileEvents.OnLoginFinished += HandleLoginFinished;
			ProfileEvents.OnLogoutFailed += HandleLogoutFailed;
			ProfileEvents.OnLogoutFinished += HandleLogoutFinished;
			ProfileEvents.OnGetContactsFailed += HandleGetContactsFailed;
			ProfileEvents.OnGetContactsFinished += HandleGetContactsFinished;
			ProfileEvents.OnGetInvitableContactsFailed += HandleGetInvitableContactsFailed;
			ProfileEvents.OnGetInvitableContactsFinished += HandleGetInvitableContactsFinished;
			ProfileEvents.OnAddAppRequestFailed += HandleAddAppRequestFailed;
			ProfileEvents.OnAddAppRequestFinished += HandleAddAppRequestFinished;
			ProfileEvents.OnAppInviteFailed += HandleAppInviteFailed;
			ProfileEvents.OnAppInviteFinished += HandleAppInviteFinished;
			ProfileEvents.OnAppInviteCanceled += HandleAppInviteCanceled;
			ProfileEvents.OnGetAppLinkFailed += HandleGetAppLinkFailed;
			ProfileEvents.OnGetAppLinkFinished += HandleGetAppLinkFinished;
			ProfileEvents.OnFetchDeferredAppLinkDataFailed += HandleFetchDeferredAppLinkDataFailed;
			ProfileEvents.OnFetchDeferredAppLinkDataFinished += HandleFetchDeferredAppLinkDataFinished;
			ProfileEvents.OnRequestNewReadPermissonFailed += HandleRequestNewReadPermissionFailed;
			ProfileEvents.OnRequestNewReadPermissonFinished += HandleRequestNewReadPermissionFinished;
			ProfileEvents.OnRemoveAppRequestsFinished += HandleRemoveAppRequestsFinished;
			ProfileEvents.OnRemoveAppRequestsFromUserIdFailed += HandleRemoveAppRequestsFromUserIdFailed;
			ProfileEvents.OnRemoveAppRequestsFromUserIdFinished += HandleRemoveAppRequestsFromUserIdFinished;
			ProfileEvents.OnGetAppRequestFailed += HandleGetAppRequestFailed;
			ProfileEvents.OnGetAppRequestFinished += HandleGetAppRequestFinished;
			ProfileEvents.OnGetAllAppRequestsFailed += HandleGetAllAppRequestsFailed;
			ProfileEvents.OnGetAllAppRequestsFinished += HandleGetAllAppRequestsFinished;
		}
		
		/// <summary>
		/// Also removes the init handler, which is added in Start and not in RegisterSoomlaEvents.
		/// </summary>
		private void UnregisterSoomlaEvents()
		{
			ProfileEvents.OnLoginCancelled -= HandleLoginCanceled;
			ProfileEvents.OnLoginFailed -= HandleLoginFailed;
			ProfileEvents.OnLoginFinished -= HandleLoginFinished;
			ProfileEvents.OnLogoutFailed -= HandleLogoutFailed;
			ProfileEvents.OnLogoutFinished -= HandleLogoutFinished;
			ProfileEvents.OnGetContactsFailed -= HandleGetContactsFailed;
			ProfileEvents.OnGetContactsFinished -= HandleGetContactsFinished;
			ProfileEvents.OnGetInvitableContactsFailed -= HandleGetInvitableContactsFailed;
			ProfileEvents.OnGetInvitableContactsFinished -= HandleGetInvitableContactsFinished;
			ProfileEvents.OnAddAppRequestFailed -= HandleAddAppRequestFailed;
			ProfileEvents.OnAddAppRequestFinished -= HandleAddAppRequestFinished;
			ProfileEvents.OnAppInviteFailed -= HandleAppInviteFailed;
			ProfileEvents.OnAppInviteFinished -= HandleAppInviteFinished;
			ProfileEvents.OnAppInviteCanceled -= HandleAppInviteCanceled;
			ProfileEvents.OnGetAppLinkFailed -= HandleGetAppLinkFailed;
			ProfileEvents.OnGetAppLinkFinished -= HandleGetAppLinkFinished;
			ProfileEvents.OnFetchDeferredAppLinkDataFailed -= HandleFetchDeferredAppLinkDataFailed;
			ProfileEvents.OnFetchDeferredAppLinkDataFinished -= HandleFetchDeferredAppLinkDataFinished;
			ProfileEvents.OnRequestNewReadPermissonFailed -= HandleRequestNewReadPermissionFailed;
			ProfileEvents.OnRequestNewReadPermissonFinished -= HandleRequestNewReadPermissionFinished;
			ProfileEvents.OnRemoveAppRequestsFinished -= HandleRemoveAppRequestsFinished;
			ProfileEvents.OnRemoveAppRequestsFromUserIdFailed -= HandleRemoveAppRequestsFromUserIdFailed;
			ProfileEvents.OnRemoveAppRequestsFromUserIdFinished -= HandleRemoveAppRequestsFromUserIdFinished;
			ProfileEvents.OnGetAppRequestFailed -= HandleGetAppRequestFailed;
			ProfileEvents.OnGetAppRequestFinished -= HandleGetAppRequestFinished;
			ProfileEvents.OnGetAllAppRequestsFailed -= HandleGetAllAppRequestsFailed;
			ProfileEvents.OnGetAllAppRequestsFinished -= HandleGetAllAppRequestsFinished;
			ProfileEvents.OnSoomlaProfileInitialized -= HandleSoomlaInitialized;
		}

		/// <summary>
		/// Marks Soomla as ready. If the user is already logged in to Facebook, the stored profile
		/// and token go to the social sign-on helper. MyAccessToken is null unless social sign-on
		/// already reports signed in, so in that case a null token is stored.
		/// </summary>
		private void HandleSoomlaInitialized()
		{
			soomlaInitialized = true;

			if(IsFacebookSDKConnected)
			{
				FacebookSocialSignOnHelper.Instance.StoreParameters(SoomlaProfile.S8GetStoredUserProfile(Provider.FACEBOOK), MyAccessToken);
			}
		}
		
		/// <summary>
		/// A cancel is reported as a login failure with the text "User cancelled" and userCancelled
		/// set to true, so login callers handle both through one delegate.
		/// </summary>
		private void HandleLoginCanceled(Provider provider, string payload)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnLoginFailed("User cancelled", true);
			}
		}
		
		private void HandleLoginFinished(UserProfile userProfile, string payload)
		{
			if (userProfile.Provider == Provider.FACEBOOK)
			{
				OnLoginFinished(new FBUserProfile(userProfile));
			}
		}
		
		private void HandleLoginFailed(Provider provider, string message, string payload)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnLoginFailed(message, false);
			}
		}
		
		/// <summary>
		/// The invitable-friends cache is dropped after a failed logout as well as after a
		/// successful one.
		/// </summary>
		private void HandleLogoutFailed(Provider provider, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				_cachedInvitableFriends = null;
				OnLogoutFailed(message);
			}
		}
		
		/// <summary>
		/// Dropping the cache makes the next GetInvitableFriends call fetch again for whichever
		/// user logs in next.
		/// </summary>
		private void HandleLogoutFinished(Provider provider)
		{
			if (provider == Provider.FACEBOOK)
			{
				_cachedInvitableFriends = null;
				OnLogoutFinished();
			}
		}
		
		private void HandleGetContactsFailed(Provider provider, string message, bool fromStart, string payload)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnGetContactsFailed(message);
			}
		}
		
		/// <summary>
		/// Converts only this page's entries into FBUserProfile objects; an empty page yields an
		/// empty list and not null.
		/// </summary>
		private void HandleGetContactsFinished(Provider provider, SocialPageData<UserProfile> contactsList, string payload)
		{
			if (provider == Provider.FACEBOOK)
			{
				List<FBUserProfile> idAndNames = new List<FBUserProfile>();
				
				foreach (UserProfile userProfile in contactsList.PageData)
				{
					idAndNames.Add(new FBUserProfile(userProfile));
				}

				OnGetContactsFinished(idAndNames);
			}
		}
		
		private void HandleGetInvitableContactsFailed(Provider provider, string message, bool fromStart, string payload)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnGetInvitableContactsFailed(message);
			}
		}
		
		/// <summary>
		/// The list built here is what the invitable request's SuccessWrapper stores as the
		/// helper's cache.
		/// </summary>
		private void HandleGetInvitableContactsFinished(Provider provider, SocialPageData<UserProfile> contactsList, string payload)
		{
			if (provider == Provider.FACEBOOK)
			{
				List<FBUserProfile> idAndNames = new List<FBUserProfile>();
				
				foreach (UserProfile userProfile in contactsList.PageData)
				{
					idAndNames.Add(new FBUserProfile(userProfile));
				}
				
				OnGetInvitableContactsFinished(idAndNames);
			}
		}
		
		/// <summary>
		/// The internal id is passed through unchanged so that each add request can recognise its
		/// own result.
		/// </summary>
		private void HandleAddAppRequestFailed(Provider provider, int internalRequestId, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnAddAppRequestFailed(internalRequestId, message);
			}
		}
		
		private void HandleAddAppRequestFinished(Provider provider, int internalRequestId, string requestId, List<string> recipients)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnAddAppRequestFinished(internalRequestId, requestId, recipients);
			}
		}
		
		private void HandleAppInviteFailed(Provider provider, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnAppInviteFailed(message);
			}
		}
		
		private void HandleAppInviteFinished(Provider provider)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnAppInviteFinished();
			}
		}
		
		private void HandleAppInviteCanceled(Provider provider)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnAppInviteCanceled();
			}
		}
		
		private void HandleGetAppLinkFailed(Provider provider, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnGetAppLinkFailed(message);
			}
		}
		
		private void HandleGetAppLinkFinished(Provider provider, IDictionary<string, object> returnValue)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnGetAppLinkFinished(returnValue);
			}
		}
		
		private void HandleFetchDeferredAppLinkDataFailed(Provider provider, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnFetchDeferredAppLinkDataFailed(message);
			}
		}
		
		private void HandleFetchDeferredAppLinkDataFinished(Provider provider, IDictionary<string, object> returnValue)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnFetchDeferredAppLinkDataFinished(returnValue);
			}
		}
		
		/// <summary>
		/// The permission name is passed through so that each permission request can match on it.
		/// </summary>
		private void HandleRequestNewReadPermissionFailed(Provider provider, string permission, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnPermissionFailed(permission, message);
			}
		}
		
		private void HandleRequestNewReadPermissionFinished(Provider provider, string permission)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnPermissionFinished(permission);
			}
		}
		
		/// <summary>
		/// The internal id comes back from Soomla and is passed on unchanged for FinishWrapper to
		/// compare.
		/// </summary>
		private void HandleRemoveAppRequestsFinished(Provider provider, int internalRequestId, List<string> successList, Dictionary<string, string> failedDict)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnRemoveAppRequestsFinished(internalRequestId, successList, failedDict);
			}
		}
		
		private void HandleRemoveAppRequestsFromUserIdFailed(Provider provider, string requester, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnRemoveAppRequestsFromUserIdFailed(requester, message);
			}
		}
		
		/// <summary>
		/// The requester passed to Soomla comes back here and is what the removal request compares.
		/// </summary>
		private void HandleRemoveAppRequestsFromUserIdFinished(Provider provider, string requester, List<string> successList, Dictionary<string, string> failedDict)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnRemoveAppRequestsFromUserIdFinished(requester, successList, failedDict);
			}
		}
		
		private void HandleGetAppRequestFailed(Provider provider, string requestId, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnGetAppRequestFailed(requestId, message);
			}
		}
		
		/// <summary>
		/// The request id from Soomla is passed on unchanged for the GetAppRequest wrappers to
		/// compare.
		/// </summary>
		private void HandleGetAppRequestFinished(Provider provider, string requestId, JSONObject requestJson)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnGetAppRequestFinished(requestId, requestJson);
			}
		}
		
		private void HandleGetAllAppRequestsFailed(Provider provider, string message)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnGetAllAppRequestsFailed(message);
			}
		}
		
		private void HandleGetAllAppRequestsFinished(Provider provider, List<JSONObject> requests)
		{
			if (provider == Provider.FACEBOOK)
			{
				OnGetAllAppRequestsFinished(requests);
			}
		}

	}
}
