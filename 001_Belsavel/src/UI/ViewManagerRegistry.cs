/*
 * Static front end over Registry<ViewManager>: managers register and unregister by instance and
 * are found by name. The main manager is looked up by name and cached.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
	public class ViewManagerRegistry
	{
		public ViewManagerRegistry() {}

		#region Main ViewManager

		public static string MainViewManagerName = "MainCanvas";

		private static ViewManager _mainViewManager = null;

		public static ViewManager MainViewManager {
			get
			{
				// Re-resolved while null. Unity's == null also holds for a destroyed manager, so a
				// replacement canvas is found after the old one is destroyed. Each failed lookup
				// logs a warning.
				if(_mainViewManager == null)
				{
					_mainViewManager = ViewManagerRegistry.NamedViewManager(ViewManagerRegistry.MainViewManagerName);
					if (_mainViewManager == null)
					{
						Debug.LogWarning("Main View manager doesn't exist yet!");
					}
				}
				return _mainViewManager;
			}
		}

		#endregion

		#region create/query 

		public static void Register(ViewManager unregisteredViewManager)
		{
			Registry<ViewManager>.Instance.Register(unregisteredViewManager);
		}

		public static void Unregister(ViewManager registeredViewManager)
		{
			Registry<ViewManager>.Instance.Unregister(registeredViewManager);
		}

		public static ViewManager NamedViewManager(string viewManagerName)
		{
			return Registry<ViewManager>.Instance.NamedObject(viewManagerName);
		}

		#endregion
	}
}
