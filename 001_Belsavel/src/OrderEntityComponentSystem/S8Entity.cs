/*
 * Keeps components keyed by their concrete type. The constructor first calls LoadComponents, where
 * subclasses register components through AddComponent. It then calls Configure, which stores the
 * data source and passes the entity itself to each component's Configure.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.OrderEntityComponentSystem
{
	public abstract class S8Entity<T> : IConfigurable<T>, IS8Entity
	{
		public S8Entity(T dataSource)
		{
			// This runs inside the base constructor, before any derived constructor body, so
			// derived state set in those bodies is not ready here.
			LoadComponents();

			Configure(dataSource);
		}

		public TComponent GetComponent<TComponent>() where TComponent : class, IS8Component
		{
			// The lookup uses the exact runtime type, so a component registered as a subclass is
			// not found under its base type. A missing component gives null.
			return _components.GetValueOrDefault(typeof(TComponent)) as TComponent;
		}

		public bool HasComponent(Type t)
		{
			return _components.ContainsKey(t);
		}
		
		public bool HasComponent<TComponent>() where TComponent : IS8Component
		{
			return HasComponent(typeof(TComponent));
		}
		
		public bool CheckIfComponentsExist(params Type[] types)
		{
			for (int i = 0; i < types.Length; i++)
			{
				var t = types[i];
				
				if(!HasComponent(t))
				{
					return false;
				}
			}
			
			return true;
		}

		protected abstract void LoadComponents();

		public virtual void Configure(T dataSource)
		{
			// A null data source leaves the previous source and the component setup unchanged.
			if( dataSource == null ) return;

			_dataSource = dataSource;
			SetupComponents();
		}

		private void SetupComponents()
		{
			// call "Configure" on each component, passing this entity as the container

			var enumerator = GetAllComponents();
			while(enumerator.MoveNext())
			{
				var component = enumerator.Current;
				component.Configure(this);
			}
		}

		private Dictionary<Type, IS8Component> _components = new Dictionary<Type, IS8Component>();

		protected void AddComponent(IS8Component component)
		{
			if(component == null)
			{
				return;
			}

			var key = component.GetType();
			// A second component of the same type is ignored, so the first one registered is kept.
			if(HasComponent(key))
			{
				return;
			}

			_components[component.GetType()] = component;
		}
		
		protected IEnumerator<IS8Component> GetAllComponents()
		{
			return _components.Values.GetEnumerator();
		}
		
		protected T _dataSource;
	}
}
