/*
 * Wraps a currency definition message and reads its id, name and display image straight from it.
 * Configure swaps the message, so the properties follow whichever message was given last.
 */
using Belsavel.Core;

namespace Belsavel.Currency
{
	public class GameCurrency : ICurrency, IConfigurable<GameCurrencyMessage>
	{
		private GameCurrencyMessage _message;
		
		public GameCurrency(GameCurrencyMessage data)
		{
			Configure(data);
		}
		
		public int CurrencyId
		{
			get
			{
				return _message.currencyId;
			}
		}
		
		public string Name
		{
			get
			{
				return _message.name;
			}
		}
		
		public string Thumbnail
		{
			get
			{
				return _message.displayImage;
			}
		}
		
		public void Configure(GameCurrencyMessage message)
		{
			_message = message;
		}
	}
}
