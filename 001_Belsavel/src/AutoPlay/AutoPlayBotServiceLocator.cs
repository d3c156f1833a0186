/*
 * Keeps one static IAutoPlayBot for global lookup. Until SetAutoPlayBot supplies one,
 * GetAutoPlayBot lazily falls back to a single shared NullAutoPlayBot.
 */
namespace Belsavel.AutoPlay
{
	public class AutoPlayBotServiceLocator 
	{
		static IAutoPlayBot _autoPlayBot;
		static IAutoPlayBot _defaultAutoPlayBot;

		public static IAutoPlayBot GetAutoPlayBot() 
		{
			if(_autoPlayBot == null) 
			{
				_autoPlayBot = GetDefaultAutoPlayBot();
			}
			
			return _autoPlayBot;
		} 
		
		public static IAutoPlayBot GetDefaultAutoPlayBot() 
		{
			if(_defaultAutoPlayBot == null) 
			{
				_defaultAutoPlayBot = new NullAutoPlayBot();
			}
			
			return _defaultAutoPlayBot;
		} 

		/// <summary>
		/// Passing null makes the next GetAutoPlayBot call return the default no-op bot again.
		/// </summary>
		public static void SetAutoPlayBot(IAutoPlayBot autoPlayBot) 
		{
			_autoPlayBot = autoPlayBot;
		}
	}
}
