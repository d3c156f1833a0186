/*
 * Base for singleton components that keep a filtered view of the crafts. Data is loaded on Awake
 * and again whenever a game context update includes the "Crafts" key. The subscription is removed
 * on destroy. Subclasses implement ReloadData, and may narrow GetFilteredCraftList, which defaults
 * to every craft.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using UnityEngine;
using Data = Belsavel.CellBoard;

namespace Belsavel.Crafting
{
	public abstract class FilteredCraftList<T> : Singleton<T> where T : MonoBehaviour
	{
		protected FilteredCraftList()
		{
		}

		protected virtual void Awake()
		{
			// The component subscribes before the first load, so an update arriving during or
			// after it also triggers a reload.
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
			ReloadData();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
		}

		protected abstract void ReloadData();

		protected virtual ICollection GetFilteredCraftList()
		{
			return CraftList.Instance.Crafts;
		}

		private void HandleGameContextUpdated(Dictionary<string, object> keys)
		{
			// Updates that do not touch crafts are ignored.
			if (!keys.ContainsKey("Crafts"))
			{
				return;
			}

			ReloadData();
		}
	}
}
