using Belsavel.Core;

namespace Belsavel.Items
{
	public static class ItemHooks
	{
		/// <summary>
		/// No-op default until real quantity hooks are assigned.
		/// </summary>
		public static HookList<IItem, int> quantityHooks = new NullHookList<IItem, int>();
	}
}
