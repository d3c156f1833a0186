/*
 * Shows the user's amount of one currency, chosen by _currencyId, in a FontController label. The
 * label refreshes when the currency manager reports a change to that id, or when the game context
 * updates the key "UserCurrencyList". Listeners are added in Start after the first refresh and
 * removed in OnDestroy.
 */
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.UI
{
	public class CurrencyInventoryLabel : MonoBehaviour
	{

		[SerializeField]
		private int _currencyId = 0;

		[SerializeField]
		private FontController _fontController = null;

		#region MonoBehaviour Functions

		private void Awake()
		{
			if (_fontController == null)
			{
				// Without a label there is nothing to write to, so the component removes itself.
				Destroy(this);
			}
		}

		private void Start()
		{
			Refresh();
			AddEventListeners();
		}

		private void OnDestroy()
		{
			RemoveEventListeners();
		}

		private void AddEventListeners()
		{	
			CurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += HandleUserCurrencyChanged;
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		private void RemoveEventListeners()
		{
			CurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= HandleUserCurrencyChanged;
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}

		#endregion MonoBehaviour Functions

		#region EventHandlers

		void HandleUserCurrencyChanged(HashSet<int> currencyIds)
		{
			if( currencyIds.Contains(_currencyId) )
			{
				Refresh();
			}
		}

		void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			if (!updatedKeys.ContainsKey("UserCurrencyList")) 
			{ 
				return; 
			}

			Refresh();
		}
		#endregion

		private void Refresh()
		{
			ICurrency currency = CurrencyManagerFactory.GetCurrencyManager().GetCurrency(_currencyId);
			// A returned currency whose CurrencyId is 0 is treated as unknown: the label shows "0"
			// and the component removes itself.
			if( currency.CurrencyId == 0 )
			{
				_fontController.text = "0";
				Destroy(this);
				return;
			}

			ICurrencyAmount userCurrency = CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency(_currencyId);
			_fontController.text = userCurrency.Amount.ToString();
		}
	}
}
