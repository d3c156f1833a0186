/*
 * Reusable element objects grouped by reuse identifier. An element is stored under an identifier
 * and fetched back by it, and either one identifier's elements or all of them can be cleared. A
 * write-only property takes a RectTransform container.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public interface IElementRecycler
    {
        RectTransform ReusableElementsContainer
        {
            set;
        }

        GameObject GetReusableElement(string reuseIdentifier);
        
        void StoreElementForReuse(GameObject element, string reuseIdentifier);
        
        void ClearAllReusableElements();
        
        void ClearReusableElements(string reuseIdentifier);
    }
}
