/*
 * Selection state for collection elements: flags for deselection and multiselection, a selected
 * index, selection by index or by element, clearing, and setup and cleanup of each element's
 * selection object; the container is set write-only.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IElementSelector
	{
		bool AllowDeselection {get; set;}
		bool AllowMultiselection {get; set;}
		int SelectedIndex {get; set;}

		RectTransform ElementsContainer { set; }

		void ClearSelection();
		void SelectElement(int index, bool selected);
		void SelectElement(ISelectableElement element, bool selected);
		void SetupSelectionObject(ISelectableElement element);
		void CleanupSelectionObject(ISelectableElement element);
	}
}
