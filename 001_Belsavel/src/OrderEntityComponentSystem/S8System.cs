/*
 * SetupWithManager stores the manager before calling SetupCallbacks, so overrides can use _manager
 * there. The other hooks do nothing by default.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.OrderEntityComponentSystem
{
	public class S8System : IS8System
	{
		public S8System()
		{

		}

		public void SetupWithManager(IS8SystemManager manager)
		{
			_manager = manager;
			SetupCallbacks();
		}
		
		public virtual void InitGameContextModel(IGameContextController gcController, MonoBehaviour parent)
		{

		}

		protected virtual void SetupCallbacks()
		{
		}

		protected IS8SystemManager _manager;
	}
}
