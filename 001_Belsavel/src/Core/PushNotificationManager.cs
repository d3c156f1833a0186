/*
 * Registers for remote notifications and requests a device token after every successful login,
 * once Initialize has subscribed the handler. The token request names this GameObject and the
 * method SendTokenToServerWithToken to receive the result, and that method sends the token to the
 * server as a SetDeviceTokenMessage. PlayerPrefs keys record whether notifications were accepted,
 * whether the prompt was seen, when it was last surfaced and how many attempts were made. A
 * coroutine retries sending an already available token and marks acceptance when a send succeeds.
 */
using UnityEngine;
using System.Collections;
using System;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
	public class PushNotificationManager : Singleton<PushNotificationManager>
	{
		/// <summary>
		/// It starts as an empty delegate, so raising the event with no subscribers does not throw.
		/// </summary>
		public static event Action OnDeviceNotificationAccepted = delegate {};

		/// <summary>
		/// Until this is called, a login never triggers SetDeviceToken.
		/// </summary>
		public void Initialize()
		{
			LoginController.OnLoginSuccess += HandleOnLoginSuccess;
		}

		public void PromptForNotificationPermissions()
		{
		}

		public void PromptForNotificationPermissionsWithoutViewPresentation()
		{
		}

		void HandleOnLoginSuccess(IAPIRequest request, ResponseMessage response)
		{
			SetDeviceToken();
		}


		public void SetDeviceToken()
		{
			DeviceNotifications.Instance.RegisterForRemoteNotification();
			// The result is routed back by the GameObject name and the method-name string, so both
			// must match this object and SendTokenToServerWithToken.
			DeviceNotifications.Instance.GetNotificationTokenAsync(gameObject.name, "SendTokenToServerWithToken");
		}

		bool DidAcceptNotifications()
		{
			return PlayerPrefsX.GetBool("AcceptedNotifications");
		}

		void AcceptNotifications()
		{
			PlayerPrefsX.SetBool("AcceptedNotifications", true);
		}

		public bool DidAcceptDeviceNotifications()
		{
			return PlayerPrefsX.GetBool("AcceptedDeviceNotifications");
		}

		void AcceptDeviceNotifications()
		{
			PlayerPrefsX.SetBool("AcceptedDeviceNotifications", true);
		}

		public bool DidSeeDeviceNotificationPrompt()
		{
			return PlayerPrefsX.GetBool("SeenDeviceNotificationPrompt");
		}

		public void SetSeenDeviceNotificationPrompt()
		{
			PlayerPrefsX.SetBool("SeenDeviceNotificationPrompt", true);
		}

		public long LastSurfaceNotificationPromptTime()
		{
			return PlayerPrefsX.GetLong("LastSurfacedNotificationPrompt");
		}

		public void SetLastSurfaceNotificationPrompt()
		{
			PlayerPrefsX.SetLong("LastSurfacedNotificationPrompt", TimeUtils.Now);
		}

		public long DeviceNotificationPromptAttempts()
		{
			// Returns 0 when the key has never been written.
			return PlayerPrefsX.GetLong("SurfacedNotificationAttempts", 0L);
		}

		public void IncrementDeviceNotificationPromptAttempts()
		{
			var count = PlayerPrefsX.GetLong("SurfacedNotificationAttempts", 0L) + 1;
			PlayerPrefsX.SetLong("SurfacedNotificationAttempts", count);
		}

		/// <summary>
		/// Returns false while no token is available yet, and the retry routine relies on that to
		/// try again.
		/// </summary>
		bool SendTokenToServer()
		{
			var token = DeviceNotifications.Instance.NotificationToken;
			if (!String.IsNullOrEmpty(token))
			{
				SendTokenToServerWithToken(token);
				return true;
			}
			return false;
		}

		public void SendTokenToServerWithToken(string deviceToken)
		{
		    var request = new SetDeviceTokenMessage();
		    request.deviceToken = deviceToken;
		    StormAPI.Instance.PerformRequest(request);
		}

		/// <summary>
		/// Marks the prompt as seen before trying anything.
		/// </summary>
		private IEnumerator SendTokenToServerRoutine()
		{
			SetSeenDeviceNotificationPrompt();
			var attempts = 0;
			var waitSeconds = 1f;
			// Makes at most three attempts. It stops early on a registration error, or after a
			// successful send, which sets both accepted flags and raises
			// OnDeviceNotificationAccepted. It waits one second after each failed attempt,
			// including the last.
			while (attempts < 3)
			{
				attempts++;
				var failure = DeviceNotifications.Instance.RegistrationError;
				if (!String.IsNullOrEmpty(failure))
				{
					break;
				}
				if (SendTokenToServer())
				{
					AcceptDeviceNotifications();
					AcceptNotifications();
					OnDeviceNotificationAccepted();
					break;
				}
				yield return new WaitForSeconds(waitSeconds);
			}
		}

		protected override void OnDestroy()
		{
			LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
		}
	}
}
