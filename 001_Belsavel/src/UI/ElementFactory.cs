using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	/// <summary>
	/// The default element factory of the collection views: elements are prefabs loaded through
	/// the PrefabLoader; stand-ins are prefabs from Resources, shown while an element loads.
	/// </summary>
	public class ElementFactory : MonoBehaviour, IElementFactory
	{
		private ICollectionViewDataProvider _dataProvider;

		public ICollectionViewDataProvider DataProvider
		{
			set
			{
				_dataProvider = value;
			}
		}

		/// <summary>
		/// Null when the data provider names no stand-in prefab that Resources holds.
		/// </summary>
		public GameObject GetStandin(int index)
		{
			if(_dataProvider == null)
				return null;

			string standinName = _dataProvider.GetStandinName(index);
			if(string.IsNullOrEmpty(standinName))
				return null;

			GameObject standinPrefab = Resources.Load<GameObject>(standinName);
			if(standinPrefab == null)
				return null;

			return Instantiate(standinPrefab);
		}

		public void LoadElement(string prefabName, OnLoadCallback callback)
		{
			PrefabLoader.InstantiateOnObject(gameObject, prefabName, element => callback(element));
		}
	}
}
