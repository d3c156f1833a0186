/*
 * Tracks the selected collection element by its Index and keeps each element's Selected flag in
 * step. Elements are looked up by child position in ElementsContainer, so SelectedIndex finds the
 * right element only when child position matches Index. The collection calls SetupSelectionObject
 * as elements are shown: it applies the saved selection and hooks the element's selection event to
 * SelectElement. CleanupSelectionObject, called when elements are hidden, unhooks the event and
 * clears the flag. With multiselection off, selecting one element unselects the element found at
 * SelectedIndex.
 */
using UnityEngine;
using System;

namespace Belsavel.UI
{
	public class ElementSelector : MonoBehaviour, IElementSelector
	{
        /// <summary>
        /// -1 means nothing is selected.
        /// </summary>
        private int _selectedIndex = -1;

        #region IElementSelector

        public bool AllowDeselection { get; set; }

        public bool AllowMultiselection { get; set; }

        public RectTransform ElementsContainer { private get; set; }

        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }

            set
            {
                _selectedIndex = value;
            }
        }

        public void SelectElement(int index, bool selected)
        {
            ISelectableElement element = GetElementAtIndex(index);
            SelectElement(element, selected);
        }

        public void SelectElement(ISelectableElement element, bool selected)
        {
            UpdateElementSelection(element, selected);
        }

        public void ClearSelection()
        {
            // Only the flag is cleared; SelectedIndex keeps its value, so a later setup of that
            // index shows it selected again.
            ISelectableElement selectedElement = GetElementAtIndex(SelectedIndex);
            if(selectedElement != null)
                selectedElement.Selected = false;
        }

        public void SetupSelectionObject(ISelectableElement element)
        {
            if(element == null)
                return;
            
            // set the initial selected state
            bool isSelected = this.SelectedIndex == element.Index;
            // ignoreFlags applies the state even when deselection is disallowed, so an element
            // that does not match SelectedIndex is shown unselected.
            UpdateElementSelection(element, isSelected, true);

            // subscribe to selection event
            element.OnElementSelected += SelectElement;
        }

        public void CleanupSelectionObject(ISelectableElement element)
        {
            if(element == null)
                return;

            // The cleanup pass clears the flag but keeps SelectedIndex, so a recycled element
            // shown again at that index returns selected.
            element.OnElementSelected -= SelectElement;

            // remove the element from selection
            UpdateElementSelection(element, false, true);
        }

        #endregion

        #region Private API

        private ISelectableElement GetElementAtIndex(int index)
        {
            // Out-of-range positions, including -1, give null.
            if(index < ElementsContainer.childCount && index >= 0)
            {
                Transform element = ElementsContainer.GetChild(index);
                if(element != null)
                {
                    return element.GetComponent<ISelectableElement>();
                }
            }

            return null;
        }

        // select or unselect the element at index
        private void UpdateElementSelection(ISelectableElement element, bool selected, bool ignoreFlags = false)
        {
            if(element == null)
                return;

            // if multiselection is not allowed, we need to deselect the selected one.
            if(!AllowMultiselection && selected)
            {
                // Only the element at SelectedIndex is unselected. With multiselection on, earlier
                // selections stay.
                ISelectableElement prevSelectedObj = GetElementAtIndex(SelectedIndex);
                if(prevSelectedObj != null && prevSelectedObj != element)
                    prevSelectedObj.Selected = false;
            }

            // update selection state of the element
            if(AllowDeselection || ignoreFlags)
            {
                element.Selected = selected;
            }
            else
            {
                // A deselect request without deselection allowed leaves the element selected, e.g.
                // clicking a selected element again keeps it selected.
                element.Selected = true;
            }


            // SelectedIndex is reset when the selected element is deselected through a selection
            // request; cleanup of recycled elements keeps it.
            if(element.Selected)
            {
                SelectedIndex = element.Index;
            }
            else if(!ignoreFlags && SelectedIndex == element.Index)
            {
                SelectedIndex = -1;
            }
        }
        #endregion
    }
}
