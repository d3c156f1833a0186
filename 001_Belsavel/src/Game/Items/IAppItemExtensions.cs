/*
 * Treats any item not exactly of type NullAppItem as valid.
 */
namespace Belsavel.Game.Items
{
	public static class IAppItemExtensions
	{
		public static bool IsValid(this IAppItem appItem)
		{
			return appItem.GetType() != typeof(NullAppItem);
		}
	}
}
