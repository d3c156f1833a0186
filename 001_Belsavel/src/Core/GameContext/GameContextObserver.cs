using System;
using UnityEngine;

namespace Belsavel.Core.GameContext
{
	[AddComponentMenu("")]
	public class GameContextObserver : IDisposable, IPropertyObserver<GameContextMessage>
	{
		public string propertyName;
		public object value;
		public IPropertyObservable<GameContextMessage> provider;

		private IDisposable _unsubscriber;

		public event Action<string, object> GameContextUpdated = delegate {};

		/// <summary>
		/// Stores the latest value before raising the event so handlers can also read it from the
		/// field.
		/// </summary>
		public virtual void OnNext(GameContextMessage gameContext, object propertyValue)
		{
			value = propertyValue;
			GameContextUpdated(propertyName, value);
		}
		
		public virtual void OnCompleted()
		{
		}
		
		public virtual void OnError(Exception exception)
		{
			// We will get an exception during Editor->Android builds if exception.StackTrace is non-null. Until
			// we know why this is happening, we will only log..
			Debug.LogWarning(exception.Message);
		}

		public string GetObservedProperty()
		{
			return propertyName;
		}
		
		public void Dispose()
		{
			if( _unsubscriber != null ) { _unsubscriber.Dispose(); }
		}

		/// <summary>
		/// Drops any earlier subscription first, so calling this again never registers twice.
		/// </summary>
		public void Subscribe()
		{
			if( _unsubscriber != null ) { _unsubscriber.Dispose(); }
			if (string.IsNullOrEmpty(propertyName)) return;
			if (provider == null) return;
			_unsubscriber = provider.Subscribe(this);
		}
	}
}
