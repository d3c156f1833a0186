// Stands in for the Unity engine: the bridge to Android's Java classes. This machine runs no
// Android, so every object made or call made says the bridge is not available and gives nothing
// back (null, zero or false), but the device's answers below: the push notifications' token.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string _className;

		public AndroidJavaObject(string className, params object[] args)
		{
			_className = className;
			NotAvailable("new " + className);
		}

		protected static void NotAvailable(string what)
		{
			Debug.LogWarning("Android bridge not available: " + what);
		}

		public void Call(string methodName, params object[] args)
		{
			if (_className == kDeviceNotifications && methodName == "getNotificationTokenAsync")
			{
				SendNotificationToken((string)args[1], (string)args[2]);
				return;
			}
			NotAvailable(_className + "." + methodName);
		}

		const string kDeviceNotifications = "com.belsavel.S8DeviceNotifications";

		// As a device does once the push service has registered it: this device's token, sent by the
		// Unity message named to the object named, on the next frame.
		static void SendNotificationToken(string gameObjectName, string methodName)
		{
			string token = "device-" + SystemInfo.deviceModel;
			EngineLoop.NextFrame.Add(() =>
			{
				GameObject receiver = GameObject.Find(gameObjectName);
				if (receiver == null)
				{
					Debug.LogError("UnitySendMessage: object " + gameObjectName + " not found");
					return;
				}
				receiver.SendMessage(methodName, token);
			});
		}

		public T Call<T>(string methodName, params object[] args)
		{
			NotAvailable(_className + "." + methodName);
			return default(T);
		}

		public T Get<T>(string fieldName)
		{
			NotAvailable(_className + "." + fieldName);
			return default(T);
		}

		public IntPtr GetRawObject() { return IntPtr.Zero; }

		public void Dispose() {}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) {}

		public void CallStatic(string methodName, params object[] args) { NotAvailable(_className + "." + methodName); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			NotAvailable(_className + "." + methodName);
			return default(T);
		}

		public T GetStatic<T>(string fieldName)
		{
			NotAvailable(_className + "." + fieldName);
			return default(T);
		}
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) {}
	}

	public static class AndroidJNIHelper
	{
		public static T ConvertFromJNIArray<T>(IntPtr array)
		{
			Debug.LogWarning("Android bridge not available: ConvertFromJNIArray");
			return default(T);
		}
	}
}
