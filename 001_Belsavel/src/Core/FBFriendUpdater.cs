/*
 * Keeps the server's list of Facebook friends who also play this game up to date. A friend fetch
 * starts in two cases: when the Soomla profile finishes initializing while Facebook is already
 * connected, or when FBLoginLinker reports a server login success. The fetched profiles are built
 * into a JSON object by hand, URL-escaped and sent as one request. The outcome is announced
 * through static events. A failed fetch raises OnFBGetFriendsFailed with Facebook's message, and
 * the server's answer raises either the success event or the failed-update event.
 */
using UnityEngine;
using Belsavel.Social;
using Belsavel.Core;
using Belsavel.Core.API;
using System.Collections.Generic;

namespace Belsavel.Core
{
	public class FBFriendUpdater : MonoBehaviour, IAPIRequestObserver
	{
		public delegate void FBFriendsUpdatedEventCallback();
		public static event FBFriendsUpdatedEventCallback OnServerFBFriendsUpdatedSuccess = delegate {};

		public delegate void FBGetFriendsFailedCallback( string message );
		public static event FBGetFriendsFailedCallback OnFBGetFriendsFailed = delegate {};

		public delegate void FBFriendsUpdatedFailedCallback( ErrorMessage message );
		public static event FBFriendsUpdatedFailedCallback OnServerFBFriendsUpdatedFailed = delegate {};

		#region Private Fields

		FBUserProfile _fbProfile;

		#endregion
		
		#region MonoBehaviour
		
		void Awake()
		{
			FBLoginLinker.OnServerFBLoginSuccess += HandleOnServerFBLoginSuccess;
			
			Soomla.Profile.ProfileEvents.OnSoomlaProfileInitialized += CheckIfConnected;
		}
		
		void OnDestroy()
		{
			FBLoginLinker.OnServerFBLoginSuccess -= HandleOnServerFBLoginSuccess;
			
			Soomla.Profile.ProfileEvents.OnSoomlaProfileInitialized -= CheckIfConnected;
		}
		
		#endregion
		
		/// <summary>
		/// Fetches only when a session already exists; without one, friends are fetched after the
		/// next server login instead.
		/// </summary>
		void CheckIfConnected()
		{
			if ( FacebookManager.Instance.IsConnected() )
			{
				FacebookHelper.Instance.GetFriendsPlayingGame(DidGetFriendsPlayingGameSuccess, DidGetFriendsPlayingGameFailure);
			}
		}
		
		public void HandleOnServerFBLoginSuccess()
		{
			FacebookHelper.Instance.GetFriendsPlayingGame( DidGetFriendsPlayingGameSuccess, DidGetFriendsPlayingGameFailure );
		}
		
		void DidGetFriendsPlayingGameSuccess( List<FBUserProfile> fbFriends )
		{
			string json = SerializeFbFriendsIntoJSON( fbFriends );
			
			SendFBFriendListToServer( json );
		}
		
		void DidGetFriendsPlayingGameFailure( string message )
		{
			OnFBGetFriendsFailed( message );
		}
		
		/// <summary>
		/// Builds an object keyed by friend id, e.g. two friends give {"1":{"displayName":
		/// "A"},"2":{"displayName": "B"}}. An empty list gives {}. Names are inserted with JSON
		/// string escaping.
		/// </summary>
		string SerializeFbFriendsIntoJSON( List<FBUserProfile> fbFriends )
		{
			string result = "{";
			int index = 0;
			foreach( FBUserProfile fbFriend in fbFriends )
			{
				// The comma goes after every entry but the last, found by comparing the running
				// count with fbFriends.Count. The id is written as it stands; only the display
				// name is escaped.
				result = result + "\"" + fbFriend.Fbuid + "\":{\"displayName\": \"" + EscapeJsonString( fbFriend.Username ) + "\"}";
				index++;
				if ( index < fbFriends.Count )
				{
					result = result + ",";
				}
			}
			result = result + "}";
			return result;
		}

		string EscapeJsonString( string value )
		{
			if ( value == null ) return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach ( char c in value )
			{
				if ( c == '"' || c == '\\' ) sb.Append( '\\' ).Append( c );
				else if ( c < ' ' ) sb.Append( "\\u" ).Append( ((int)c).ToString( "x4" ) );
				else sb.Append( c );
			}
			return sb.ToString();
		}
		
		void SendFBFriendListToServer( string json )
		{
			// The JSON is URL-escaped as a whole before being wrapped in the message. This object
			// is the observer, so the reply arrives at the two callbacks below.
			string escapedJson = WWW.EscapeURL( json );
			
			FacebookUpdateGameFriendsMessage message = new FacebookUpdateGameFriendsMessage( escapedJson );
			StormAPI.Instance.PerformRequest( message, this );
		}

		#region IAPIRequestObserver implementation

		public void OnAPIRequestSuccess( IAPIRequest request, ResponseMessage response ) { OnServerFBFriendsUpdatedSuccess(); }
		
		public void OnAPIRequestError( IAPIRequest request, ResponseMessage response ) { OnServerFBFriendsUpdatedFailed(response.ErrorMessage); }

		#endregion
	}
}
