/*
 * Keeps subscriber lists keyed by view-event interface type and calls show, hide and dismiss
 * callbacks on them for a given view GameObject. Subscribe tests an object against each of the
 * five event interfaces and adds it to the list for every interface it implements, so one object
 * can sit in several lists. Unsubscribe takes it out of every list. BroadcastEvent finds the list
 * for the requested interface, and TriggerEvent casts each entry to that interface to call its
 * matching method.
 */
namespace Belsavel.UI
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class ViewEventSubscriptionManager
	{
		/// <summary>
		/// Keys are the five event interface types, not the subscribers' concrete types. A list is
		/// created the first time that interface gets a subscriber, and lists are only dropped by
		/// Clear.
		/// </summary>
		private Dictionary<Type, List<IViewEventSubscriber>> _subscribers =
			new Dictionary<Type, List<IViewEventSubscriber>>();
		
		public ViewEventSubscriptionManager()
		{
		}
		
		public void Subscribe(IViewEventSubscriber subscriber)
		{
			if(subscriber == null)
			{
				return;
			}
			
			// These are separate ifs, not else-ifs, so an object implementing two interfaces joins
			// both lists. Subscribing the same object twice adds it twice to each list.
			if(subscriber is IViewShowBeginSubscriber)
			{
				SubscribeViewEvent<IViewShowBeginSubscriber>(subscriber);
			}
			
			if(subscriber is IViewShowEndSubscriber)
			{
				SubscribeViewEvent<IViewShowEndSubscriber>(subscriber);
			}
			
			if(subscriber is IViewHideBeginSubscriber)
			{
				SubscribeViewEvent<IViewHideBeginSubscriber>(subscriber);
			}
			
			if(subscriber is IViewHideEndSubscriber)
			{
				SubscribeViewEvent<IViewHideEndSubscriber>(subscriber);
			}
			
			if(subscriber is IViewDismissSubscriber)
			{
				SubscribeViewEvent<IViewDismissSubscriber>(subscriber);
			}
		}
		
		public void Unsubscribe(IViewEventSubscriber subscriber)
		{
			if(subscriber == null)
			{
				return;
			}
			
			foreach(List<IViewEventSubscriber> subscribers in _subscribers.Values)
			{
				// List.Remove drops only the first equal entry, so an object subscribed twice
				// keeps one entry per list after one Unsubscribe.
				subscribers.Remove(subscriber);
			}
		}
		
		public void BroadcastEvent<TViewEvent>(GameObject view) where TViewEvent : IViewEventSubscriber
		{
			List<IViewEventSubscriber> subscribers;
			// No list for the type means nothing ever subscribed to that event, and the broadcast
			// does nothing.
			if(_subscribers.TryGetValue(typeof(TViewEvent), out subscribers))
			{
				// The ToArray copy lets a callback subscribe or unsubscribe during the broadcast
				// without changing the list being enumerated. A subscriber removed mid-broadcast
				// still receives this event.
				foreach(IViewEventSubscriber subscriber in subscribers.ToArray())
				{
					TriggerEvent<TViewEvent>(subscriber, view);
				}
			}
		}
		
		public void Clear()
		{
			_subscribers.Clear();
		}
		
		private void SubscribeViewEvent<TViewEvent>(IViewEventSubscriber observer) where TViewEvent : IViewEventSubscriber
		{
			List<IViewEventSubscriber> subscribers;
			if(!_subscribers.TryGetValue(typeof(TViewEvent), out subscribers))
			{
				subscribers = new List<IViewEventSubscriber>();
				_subscribers.Add(typeof(TViewEvent), subscribers);
			}
			
			subscribers.Add(observer);
		}
		
		private void TriggerEvent<TViewEvent>(IViewEventSubscriber subscriber, GameObject target) 
			where TViewEvent : IViewEventSubscriber
		{
			// Dispatch is chosen by comparing the type argument. A TViewEvent that is not one of
			// the five interfaces matches no branch, and the subscriber is silently skipped.
			if (typeof(TViewEvent) == typeof(IViewShowBeginSubscriber))
			{
				((IViewShowBeginSubscriber)subscriber).OnViewShowBegin(target);
			}
			else if (typeof(TViewEvent) == typeof(IViewShowEndSubscriber))
			{
				((IViewShowEndSubscriber)subscriber).OnViewShowEnd(target);
			}
			else if (typeof(TViewEvent) == typeof(IViewHideBeginSubscriber))
			{
				((IViewHideBeginSubscriber)subscriber).OnViewHideBegin(target);
			}
			else if (typeof(TViewEvent) == typeof(IViewHideEndSubscriber))
			{
				((IViewHideEndSubscriber)subscriber).OnViewHideEnd(target);
			}
			else if (typeof(TViewEvent) == typeof(IViewDismissSubscriber))
			{
				((IViewDismissSubscriber)subscriber).OnViewDismiss(target);
			}
		}
	}
}
