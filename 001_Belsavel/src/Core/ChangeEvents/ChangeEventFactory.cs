/*
 * Maps change event message types to wrapper types and builds wrappers on demand. The static
 * constructor fills the map through ChangeEventFactoryInit before the factory is first used. To
 * build a wrapper, the factory creates the registered type through its parameterless constructor
 * and hands it the message through that type's public SetChangeEvent method, called by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Belsavel.Core.ChangeEvents
{
	public static class ChangeEventFactory
	{
		private static Dictionary<Type, Type> _changeEventWrapperMap;

		#region Construction
		static ChangeEventFactory()
		{
			_changeEventWrapperMap = new Dictionary<Type, Type>();
			ChangeEventFactoryInit.Init();
		}
		
		#endregion
		
		#region Public API
		public static void RegisterChangeEventWrapper(IChangeEvent changeEvent, IChangeEvent wrapper)
		{
			RegisterChangeEventWrapper(changeEvent.GetType(), wrapper.GetType());
		}
		
		public static void RegisterChangeEventWrapper(Type changeEventType, Type wrapperType)
		{
			// The first registration for a message type wins; later ones are ignored.
			if (_changeEventWrapperMap.ContainsKey(changeEventType))
			{
				return;
			}
			_changeEventWrapperMap[changeEventType] = wrapperType;
		}
		
		public static IChangeEvent MakeChangeEventWrapper(IChangeEvent changeEvent)
		{
			Type emptyEventType = changeEvent.GetType();
			
			// An event whose type has no registered wrapper, or whose wrapper has no
			// SetChangeEvent, is returned unchanged.
			if (!_changeEventWrapperMap.ContainsKey(emptyEventType))
			{
				return changeEvent;
			}
			
			Type eventType = _changeEventWrapperMap[emptyEventType];
			object eventInstance = Activator.CreateInstance(eventType);


			MethodInfo setterMethod = eventType.GetMethod("SetChangeEvent");
			if(setterMethod == null)
			{
				return changeEvent;
			}

			setterMethod.Invoke(eventInstance, new object[] {changeEvent});
			
			return eventInstance as IChangeEvent;
		}
		
		#endregion
	}
	
}
