/*
 * Works out which children of a container overlap a boundary rect, and which of them changed since
 * the last pass. UpdateElementsVisibility returns early if the container has not moved and the
 * layout is not dirty. Otherwise it rebuilds the cached child rects when the layout is dirty,
 * moves the boundary into container space, and writes 1 or 0 per child to ElementsVisibility, plus
 * +1 (newly visible) or -1 (newly hidden) to ElementsVisibilityDelta. Setting IsVisibilityDirty to
 * false clears the deltas, so callers read them first. Both RectTransforms must be set before an
 * update.
 */
using UnityEngine;
using System;

namespace Belsavel.UI
{
	public class ElementVisibilityDetector : MonoBehaviour, IElementVisibilityDetector
	{
		private RectTransform _elementsContainer;
		private RectTransform _visibilityBoundary;
		private Rect _boundaryRect;
		private int _elementsCount;

		private Vector3 _containerPosition = Vector3.zero;
		private Rect[] _elementsRects = new Rect[0];
		/// <summary>
		/// Starts dirty so the first update builds the arrays and rect cache.
		/// </summary>
		private bool _isLayoutDirty = true;

		#region IElementVisibilityStatus implementation

		private int[] _elementsVisibility;
		private int[] _elementsVisibilityDelta;

		private bool _isVisibilityDirty;
		#endregion

		#region IElementVisibilityDetector

		public RectTransform ElementsContainer
		{
			set
			{
				_elementsContainer = value;
			}
		}

		public RectTransform VisibilityBoundary
		{
			set
			{
				_visibilityBoundary = value;
			}
		}

		public int[] ElementsVisibility
		{
			get
			{
				return _elementsVisibility;
			}
		}

		public int[] ElementsVisibilityDelta
		{
			get
			{
				return _elementsVisibilityDelta;
			}
		}

		public bool IsVisibilityDirty
		{
			get
			{
				return _isVisibilityDirty;
			}
			set
			{
				_isVisibilityDirty = value;
				if(!_isVisibilityDirty)
					ResetVisibilityDelta();
			}
		}

		public bool IsLayoutDirty
		{
			get
			{
				return _isLayoutDirty;
			}

			set
			{
				_isLayoutDirty = value;
			}
		}

		public void UpdateElementsVisibility()
		{
			// nothing changed, quit
			if(_containerPosition == _elementsContainer.localPosition && !_isLayoutDirty)
				return;
		
			// since boundary position is dependend on container position,
			// we need to recalculate it.
			_isVisibilityDirty = true;

			if(_isLayoutDirty)
			{
				UpdateElementsCount();
				_isLayoutDirty = false;
			}

			_containerPosition = _elementsContainer.localPosition;
			_boundaryRect = _visibilityBoundary.rect;
			// Shifts the boundary by the opposite of the container offset, e.g. a container
			// scrolled to x -200 puts the boundary at +200 in the container-local space where
			// child rects are cached.
			_boundaryRect.position -= (Vector2)_containerPosition;
		
			ResetVisibilityDelta();

			// Cleared before the loop so it ends true only if at least one element changed.
			_isVisibilityDirty = false;

			// check for each element's visibility
			for(int i = 0; i < _elementsCount; ++i)
			{
				if(IsVisible(_elementsRects[i]))
				{
					if(_elementsVisibility[i] == 0)
					{
						_elementsVisibilityDelta[i] = 1;
						_isVisibilityDirty = true;
					}

					_elementsVisibility[i] = 1;
				}
				else
				{
					if(_elementsVisibility[i] == 1)
					{
						_elementsVisibilityDelta[i] = -1;
						_isVisibilityDirty = true;
					}
				
					_elementsVisibility[i] = 0;
				}
			}
		}

		#endregion

		#region Private API

		private void UpdateElementsCount()
		{
			if(_elementsContainer != null)
			{
				_elementsCount = _elementsContainer.childCount;	
			}
			else
			{
				_elementsCount = 0;
			}

			// The new arrays start at zero, so after a layout change every visible element reports
			// +1 again.
			_elementsVisibility = new int[_elementsCount];
			_elementsVisibilityDelta = new int[_elementsCount];

			// update rect of every element
			UpdateElementsRects();
		}

		// NOTE. Cache the subelements rects, if we have a lot
		// of child elements, this will not help
		private void UpdateElementsRects()
		{
			_elementsRects = new Rect[_elementsCount];
			for(int i = 0; i < _elementsCount; ++i)
			{
				RectTransform rectTransform = _elementsContainer.GetChild(i) as RectTransform;
				Rect elementRect = rectTransform.rect;
				// A rect is relative to its pivot; adding localPosition puts it in container
				// space. Children that move or resize are seen only after IsLayoutDirty is set.
				elementRect.position += (Vector2)rectTransform.localPosition;
				_elementsRects[i] = elementRect;
			}
		}

		private void ResetVisibilityDelta()
		{
			Array.Clear(_elementsVisibilityDelta, 0, _elementsCount);
		}

		private bool IsVisible(Rect rect)
		{
			return _boundaryRect.Overlaps(rect);
		}

		#endregion
	}
}
