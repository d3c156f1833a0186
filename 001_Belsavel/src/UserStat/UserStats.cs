/*
 * Two-level stat store over the model's Data: key to subkey to long, with the empty subkey used by
 * the key-only overloads. Reads return false or 0 for anything missing, writes create a key's
 * sub-dictionary on demand, and adjustments read, add and write back. Awake subscribes to game
 * context updates and OnDestroy unsubscribes; an update carrying the "UserStats" key calls
 * RefreshUserStats.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core.GameContext;

namespace Belsavel.UserStat
{
	public abstract class UserStats<S>: Belsavel.Core.GameContextModel<SharedUserStatDictionaryMessage, S> where S : MonoBehaviour
	{
		private const string kDefaultSubkey = "";
		private const string kuserStatsGameContextKey = "UserStats";

		protected UserStats() {}

		/// <summary>
		/// Checks each level for null before indexing, so it is the guard the read methods use.
		/// </summary>
		public bool ContainsKeyAndSubkey(string key, string subkey)
		{
			if(Data == null || Data.data == null)
			{
				return false;
			}
			
			if(!Data.data.ContainsKey(key))
			{
				return false;
			}
			
			var substat = Data.data[key];
			
			if(substat == null || substat.data == null)
			{
				return false;
			}
			
			return substat.data.ContainsKey(subkey);
		}

		public bool ContainsKey(string key)
		{
			return ContainsKeyAndSubkey(key, string.Empty);
		}
		
		/// <summary>
		/// Returns null for an unknown key; the callers here reach it only after
		/// ContainsKeyAndSubkey or after creating the key.
		/// </summary>
		public UserStatSubkeyDictionaryMessage SubdictionaryForKey(string key)
		{
			if(!Data.data.ContainsKey(key))
			{
				return null;
			}
			
			return Data.data[key];
		}
		
		public long ValueForKeyAndSubkey(string key, string subkey)
		{
			if(!ContainsKeyAndSubkey(key, subkey))
			{
				return 0;
			}
			
			var subdictionary = SubdictionaryForKey(key);
			return subdictionary.data[subkey];
		}
		
		public long ValueForKey(string key)
		{
			return ValueForKeyAndSubkey(key, string.Empty);
		}
		
		public void SetValueForKeyAndSubkey(long value, string key, string subkey)
		{
			if(!Data.data.ContainsKey(key))
			{
				Data.data[key] = new UserStatSubkeyDictionaryMessage();
			}
			
			var subdictionary = SubdictionaryForKey(key);
			subdictionary.data[subkey] = value;
		}
		
		public void SetValueForKey(long value, string key)
		{
			SetValueForKeyAndSubkey(value, key, string.Empty);
		}
		
		/// <summary>
		/// A missing entry counts as 0, so adjusting an absent stat by 5 creates it with value 5.
		/// </summary>
		public void AdjustValueForKeyAndSubkey(long delta, string key, string subkey)
		{
			var currentValue = ValueForKeyAndSubkey(key, subkey);
			var newValue = currentValue + delta;
			SetValueForKeyAndSubkey(newValue, key, subkey);
		}

		public void AdjustValueForKey(long delta, string key)
		{
			AdjustValueForKeyAndSubkey(delta, key, string.Empty);
		}

		# region Life Cycle

		private void Awake()
		{
			HandleAwake();
		}

		protected override void OnDestroy()
		{
			HandleOnDestroy();
			base.OnDestroy();
		}

		/// <summary>
		/// Overrides must call the base version, or the context update handler is never subscribed.
		/// </summary>
		protected virtual void HandleAwake()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		protected virtual void HandleOnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}

		# endregion

		protected void HandleOnGameContextUpdated(Dictionary<string, System.Object> updatedKeys)
		{
			if(updatedKeys.ContainsKey(kuserStatsGameContextKey))
			{
				RefreshUserStats();
			}
		}

		protected virtual void RefreshUserStats() {}
	}
}
