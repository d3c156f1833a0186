/*
 * Callback signature taking a selectable element and a selected flag.
 */
namespace Belsavel.UI
{
	public delegate void ElementSelectionCallback(ISelectableElement element, bool selected);
}
