/*
 * Holds the craft dictionary from the game context and answers lookups by craft id. It also
 * answers two reverse lookups: crafts that produce a given item and crafts that need a given item
 * as a part. Both reverse indexes are built lazily on the first query by scanning every craft.
 * They are thrown away in HandleDataUpdated, so the next query rebuilds them from the new data.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Crafting
{
	public abstract class BaseCraftList<T, S> : GameContextModel<CraftDictionaryMessage, S> where T : ICraftMessage where S : MonoBehaviour
	{
		private Dictionary<int, List<T>> _craftsWithResultCache;
		private Dictionary<int, List<T>> _craftsRequiringPartCache;

		public T this[int craftId]
		{
			// There is no presence check here, unlike LoadById; use ContainsKey or LoadById when
			// the id may be absent.
			get { return (T)Data.data[craftId]; }
		}

		public bool ContainsKey(int craftId)
		{
			return Data.data.ContainsKey(craftId);
		}

		public T LoadById(int craftId)
		{
			if (!Data.data.ContainsKey(craftId))
			{
				// A missing id yields default(T), which is null for reference types, rather than
				// an error.
				return default(T);
			}

			return this[craftId];
		}

		public virtual List<T> GetCraftsWithResult(int itemId)
		{
			// Built only once per data set; HandleDataUpdated nulls it so the next call rebuilds
			// from fresh data.
			if (_craftsWithResultCache == null)
			{
				_craftsWithResultCache = new Dictionary<int, List<T>>();

				foreach (T craftMessage in Data.data.Values)
				{
					// Crafts without a product never appear in this index.
					if (craftMessage.BaseCraft.product != null)
					{
						int completedItemId = craftMessage.BaseCraft.product.itemId;
						if (!_craftsWithResultCache.ContainsKey(completedItemId))
						{
							_craftsWithResultCache[completedItemId] = new List<T>();
						}
						_craftsWithResultCache[completedItemId].Add(craftMessage);
					}
				}
			}

			List<T> crafts;
			_craftsWithResultCache.TryGetValue(itemId, out crafts);

			// A copy is returned so callers cannot change the cached list; an unknown item id
			// gives an empty list, never null.
			return crafts == null ? new List<T>() : new List<T>(crafts);
		}

		public virtual List<T> GetCraftsRequiringPart(int itemId)
		{
			if (_craftsRequiringPartCache == null)
			{
				_craftsRequiringPartCache = new Dictionary<int, List<T>>();

				foreach (T craftMessage in Data.data.Values)
				{
					if (craftMessage.BaseCraft.parts != null)
					{
						for (int i = 0; i < craftMessage.BaseCraft.parts.Count; i++)
						{
							CraftPartMessage part = craftMessage.BaseCraft.parts[i];
							// One entry is added per part line, so a craft that lists the same
							// item in two part lines appears twice in that item's list.
							if (!_craftsRequiringPartCache.ContainsKey(part.itemId))
							{
								_craftsRequiringPartCache[part.itemId] = new List<T>();
							}
							_craftsRequiringPartCache[part.itemId].Add(craftMessage);
						}
					}
				}
			}

			List<T> crafts;
			_craftsRequiringPartCache.TryGetValue(itemId, out crafts);

			return crafts == null ? new List<T>() : new List<T>(crafts);
		}

		public ICollection Crafts
		{
			get { return Data.data.Values; }
		}

		protected override void HandleDataUpdated(CraftDictionaryMessage data)
		{
			base.HandleDataUpdated(data);

			// Both indexes are dropped together so neither keeps crafts from the old dictionary.
			_craftsWithResultCache = null;
			_craftsRequiringPartCache = null;
		}
	}

	/// <summary>
	/// The concrete list uses the interface type, so callers cast entries to reach specific message
	/// types.
	/// </summary>
	public class CraftList : BaseCraftList<ICraftMessage, CraftList>
	{

	}
}
