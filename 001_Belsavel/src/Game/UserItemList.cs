using Belsavel.CellBoard;
using Belsavel.Core;

namespace Belsavel.Game
{
	/// <summary>
	/// The "UserItems" model: the user's item counts keyed by item id.
	/// </summary>
	public class UserItemList : GameContextModel<UserItemDictionaryMessage, UserItemList>
	{
	}
}
