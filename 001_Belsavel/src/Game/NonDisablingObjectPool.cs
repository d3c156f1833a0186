/*
 * Object pool registered under kObjectPoolKey. Instead of deactivating pooled objects, it parks
 * them under itself shifted by a large offset, and shifts them back when they are taken out.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class NonDisablingObjectPool : ObjectPool
	{
		public const string kObjectPoolKey = "nondis";
		
		[SerializeField]
		private Vector3 _giantOffset = new Vector3(0f, 10000f, 0f);

		protected override void RegisterSelf()
		{
			ObjectPoolFactory.SetObjectPoolForKey(this, kObjectPoolKey);
		}

		protected override void UnregisterSelf()
		{
			ObjectPoolFactory.RemoveObjectPoolForKey(kObjectPoolKey);
		}

		protected override void OnAddGameObjectToPool(GameObject addedGameObject)
		{
			addedGameObject.transform.SetParent(transform, false);
			// Translate works in local space by default, so OnInstantiateGameObjectFromPool must
			// undo it with the exact negated offset in that same space.
			addedGameObject.transform.Translate (_giantOffset);
		}

		protected override void OnInstantiateGameObjectFromPool(GameObject instantiatedGameObject)
		{
			instantiatedGameObject.transform.Translate (_giantOffset * -1f);
		}
	}
}
