/*
 * A Unity MonoBehaviour that holds systems keyed by their concrete type. Awake calls LoadSystems,
 * where subclasses register systems through AddSystem, and then hands this manager to every
 * registered system through SetupWithManager. InitGameContextModel passes the controller and this
 * component, as parent, to each system. OnDestroy disposes only the systems that implement
 * IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.OrderEntityComponentSystem
{
	public abstract class S8SystemManager : MonoBehaviour, IGameContextModel, IS8SystemManager
	{	
		protected S8SystemManager()
		{

		}

		void Awake()
		{
			LoadSystems();

			InitializeSystems();
		}

		void OnDestroy()
		{
			CleanUpSystems();
		}
		
		public void InitGameContextModel(IGameContextController gcController)
		{
			var enumerator = GetAllSystems();
			while(enumerator.MoveNext())
			{
				var system = enumerator.Current;
				system.InitGameContextModel(gcController, this);
			}
		}

		public TSystem GetSystem<TSystem>() where TSystem : class, IS8System
		{
			// The lookup uses the exact runtime type, so a system registered as a subclass is not
			// found under its base type. A missing system gives null.
			return _systems.GetValueOrDefault(typeof(TSystem)) as TSystem;
		}

		public bool HasSystem<TSystem>() where TSystem : IS8System
		{
			return HasSystem(typeof(TSystem));
		}
		
		public bool HasSystem(Type t)
		{
			return _systems.ContainsKey(t);
		}

		/// <summary>
		/// This returns false at the first missing type. An empty argument list returns true.
		/// </summary>
		public bool CheckIfSystemsExist(params Type[] types)
		{
			for (int i = 0; i < types.Length; i++)
			{
				var t = types[i];

				if(!HasSystem(t))
				{
					return false;
				}
			}

			return true;
		}

		private void InitializeSystems()
		{
			var enumerator = GetAllSystems();
			while(enumerator.MoveNext())
			{
				var system = enumerator.Current;
				system.SetupWithManager(this);
			}
		}

		private void CleanUpSystems()
		{
			var enumerator = GetAllSystems();
			while(enumerator.MoveNext())
			{
				var disposableSystem = enumerator.Current as IDisposable;
				if(disposableSystem != null)
				{
					disposableSystem.Dispose();
				}
			}
		}

		protected abstract void LoadSystems();
		
		private Dictionary<Type, IS8System> _systems = new Dictionary<Type, IS8System>();
		
		protected void AddSystem(IS8System system)
		{
			if(system == null)
			{
				return;
			}

			var key = system.GetType();
			// Duplicate types are ignored, so the first system added is kept.
			if(HasSystem(key))
			{
				return;
			}

			_systems[key] = system;
		}

		protected IEnumerator<IS8System> GetAllSystems()
		{
			return _systems.Values.GetEnumerator();
		}


	}
}
