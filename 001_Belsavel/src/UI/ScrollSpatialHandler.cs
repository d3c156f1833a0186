using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
	[RequireComponent(typeof(ScrollRect))]
	public class ScrollSpatialHandler : MonoBehaviour, ICollectionSpatialHandler
	{
		ScrollRect _scrollRect;

		private void Awake()
		{
			_scrollRect = gameObject.GetRequiredComponent<ScrollRect>();
		}

		// assume all the element are sorted in ascending order:
		// top to down, left to right
		public void MoveToIndex(int index, float horizontalPadding = 0.0f, float verticalPadding = 0.0f, bool animated = false)
		{
			float horizontalNormalizedPosition = 0.0f;
			float verticalNormalizedPosition = 0.0f;
			
			RectTransform container = _scrollRect.content;
			if(container != null)
			{
				RectTransform scrollView = _scrollRect.transform as RectTransform;
				
				// Scrollable range is content size minus viewport size; a zero range gives
				// the start position (left, top) instead of NaN.
				float scrollWidth = container.rect.width - scrollView.rect.width;
				float scrollHeight = container.rect.height - scrollView.rect.height;
				horizontalPadding = Mathf.Clamp(horizontalPadding, 0.0f, 1.0f);
				verticalPadding = Mathf.Clamp(verticalPadding, 0.0f, 1.0f);
				
				// scrolling sequential model, index based
				if(index >= 0 && index < container.childCount)
				{
					RectTransform elementTransform = container.GetChild(index) as RectTransform;
					if(elementTransform != null && container != null && scrollView != null)
					{
						float horizonalAverage = elementTransform.offsetMin.x - horizontalPadding * elementTransform.offsetMin.x;
						horizontalNormalizedPosition = scrollWidth != 0.0f ? (float)(horizonalAverage / scrollWidth) : 0.0f;
						// offsetMax.y is negative going down the content, so an element at the top
						// maps to 1 and one at the bottom of the range to 0.
						verticalNormalizedPosition = scrollHeight != 0.0f ? 1.0f - -elementTransform.offsetMax.y / scrollHeight : 1.0f;
						if(index > 0 && verticalPadding > 0.0f)
						{
							// get one element above the current element
							RectTransform prevElementTransform = container.GetChild(index - 1) as RectTransform;
							float verticalPosition = scrollHeight != 0.0f ? 1.0f - -prevElementTransform.offsetMax.y / scrollHeight : 1.0f;
							// Blends toward the previous element's position; with padding 0.5 it
							// lands halfway between the two.
							float verticalAverage = (verticalPosition - verticalNormalizedPosition) * verticalPadding; 
							verticalNormalizedPosition += verticalAverage;
						}
					}
				}
			}
			
			// Without a valid content or index both positions stay 0, scrolling to the left and
			// bottom.
			_scrollRect.horizontalNormalizedPosition = Mathf.Clamp(horizontalNormalizedPosition, 0.0f, 1.0f);
			_scrollRect.verticalNormalizedPosition = Mathf.Clamp(verticalNormalizedPosition, 0.0f, 1.0f);
		}
	}

}
