using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Keeps elements that are out of use under its (inactive) container, by reuse identifier,
	/// and hands them out again, the last stored first.
	/// </summary>
	public class ElementRecycler : MonoBehaviour, IElementRecycler
	{
		private RectTransform _reusableElementsContainer;
		private Dictionary<string, Stack<GameObject>> _reusableElements = new Dictionary<string, Stack<GameObject>>();

		public RectTransform ReusableElementsContainer
		{
			set
			{
				_reusableElementsContainer = value;
			}
		}

		/// <summary>
		/// Null when none is stored under the identifier. Stored elements destroyed since are
		/// skipped.
		/// </summary>
		public GameObject GetReusableElement(string reuseIdentifier)
		{
			Stack<GameObject> elements;
			if(_reusableElements.TryGetValue(reuseIdentifier, out elements))
			{
				while(elements.Count > 0)
				{
					GameObject element = elements.Pop();
					if(element != null)
					{
						return element;
					}
				}
			}
			return null;
		}

		public void StoreElementForReuse(GameObject element, string reuseIdentifier)
		{
			Stack<GameObject> elements;
			if(!_reusableElements.TryGetValue(reuseIdentifier, out elements))
			{
				elements = new Stack<GameObject>();
				_reusableElements.Add(reuseIdentifier, elements);
			}

			// false keeps the element's local layout for when it is shown again.
			element.transform.SetParent(_reusableElementsContainer, false);
			elements.Push(element);
		}

		public void ClearAllReusableElements()
		{
			foreach(string reuseIdentifier in new List<string>(_reusableElements.Keys))
			{
				ClearReusableElements(reuseIdentifier);
			}
		}

		public void ClearReusableElements(string reuseIdentifier)
		{
			Stack<GameObject> elements;
			if(_reusableElements.TryGetValue(reuseIdentifier, out elements))
			{
				foreach(GameObject element in elements)
				{
					if(element != null)
					{
						Destroy(element);
					}
				}
				_reusableElements.Remove(reuseIdentifier);
			}
		}
	}
}
