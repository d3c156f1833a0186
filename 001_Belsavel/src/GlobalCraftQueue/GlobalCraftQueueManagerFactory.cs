/*
 * Holds the process-wide global craft queue manager: the getter falls back to a default
 * GlobalCraftQueueManager, which is created and initialized only once, and a replacement can be
 * set.
 */
namespace Belsavel.GlobalCraftQueue
{
	public static class GlobalCraftQueueManagerFactory
	{
		static IGlobalCraftQueueManager _globalCraftQueueManagerInstance;
		public static IGlobalCraftQueueManager GetGlobalCraftQueueManager()
		{
			if(_globalCraftQueueManagerInstance == null)
			{
				_globalCraftQueueManagerInstance = GetDefaultGlobalCraftQueueManager();
			}
			
			return _globalCraftQueueManagerInstance;
		}

		static  IGlobalCraftQueueManager _defaultGlobalCraftQueueManager;
		public static IGlobalCraftQueueManager GetDefaultGlobalCraftQueueManager()
		{
			if(_defaultGlobalCraftQueueManager == null)
			{
				_defaultGlobalCraftQueueManager =  new GlobalCraftQueueManager();
				_defaultGlobalCraftQueueManager.Initialize();
			}

			return _defaultGlobalCraftQueueManager;
		}

		/// <summary>
		/// Disposes the current manager before the new one is initialized; globalCraftQueueManager
		/// must not be null.
		/// </summary>
		public static void SetGlobalCraftQueueManager(IGlobalCraftQueueManager globalCraftQueueManager)
		{
			if(_globalCraftQueueManagerInstance != null)
			{
				_globalCraftQueueManagerInstance.Dispose();
			}

			_globalCraftQueueManagerInstance = globalCraftQueueManager;
			_globalCraftQueueManagerInstance.Initialize();
		}
	}
}
