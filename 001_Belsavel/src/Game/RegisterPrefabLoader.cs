/*
 * Registers a PrefabLoader in PrefabLoaderRegistry under registryKey on Awake and unregisters it
 * on destroy. The loader is taken from the field or else from this GameObject, and with none found
 * the component destroys itself.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
	[RequireComponent(typeof(PrefabLoader))]
	public class RegisterPrefabLoader : MonoBehaviour
	{
		public string registryKey;
		public PrefabLoader loader;

		#region MonoBehaviour
		void Awake()
		{
			if (loader == null)
			{
				loader = GetComponent<PrefabLoader>();
			}
			if (loader == null)
			{
				Destroy(this);
				return;
			}
			PrefabLoaderRegistry.Register(registryKey, loader);
		}

		void OnDestroy()
		{
			if (loader == null)
			{
				return;
			}
			PrefabLoaderRegistry.Unregister(registryKey, loader);
		}
		#endregion
	}
}
