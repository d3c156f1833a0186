/*
 * Two plain data holders, one for a shop category id and one for a shop item id. Each field
 * defaults to -1 when unset and is exposed through a matching get/set property.
 */
using Belsavel.Game.Items;

namespace Belsavel.Game
{
	public class AppShopCategoryMessage
	{
		public int _bakeryShopCategoryId = -1;

		public int BakeryShopCategoryId { get { return _bakeryShopCategoryId; } set { _bakeryShopCategoryId = value; } }
	}
	
	public class AppShopItemMessage
	{
		public int _bakeryShopCategoryId = -1;
		public int _bakeryShopItemId = -1;

		public int BakeryShopCategoryId { get { return _bakeryShopCategoryId; } set { _bakeryShopCategoryId = value; } }
		public int BakeryShopItemId { get { return _bakeryShopItemId; } set { _bakeryShopItemId = value; } }
	}
}
