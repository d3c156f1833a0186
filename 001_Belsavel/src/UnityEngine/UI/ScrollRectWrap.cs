/*
 * A recycling scroll view: a fixed set of child RectTransforms under rootContent is moved by
 * scroll wheel, drag, inertia or paging, and every one of these ends in
 * SetContentAnchoredPosition. That method shifts all children by the same change, then jumps any
 * child that no longer overlaps rootContent to the far end of the row or column. Each jump
 * advances or rewinds a ring of child sibling indices and a ring of data indices, and raises hide
 * and show events so listeners can rebind the recycled child. Initialize must run before any
 * scrolling so the totals and ranges are set. During drag and paging, _tempAnchorPosition holds
 * the running position, because ContentHead can itself be recycled.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Belsavel.Core;

namespace UnityEngine.UI
{
	[SelectionBase]
	[RequireComponent(typeof(RectTransform))]
	[ExecuteInEditMode]
	public class ScrollRectWrap : UIBehaviour, ICanvasElement, IEventSystemHandler, IBeginDragHandler, IScrollHandler, IDragHandler, IEndDragHandler, IInitializePotentialDragHandler
	{
		#region Classes
		/// <summary>
		/// Selects the moving axis; SetContentAnchoredPosition pins the other axis to ContentHead's
		/// current value.
		/// </summary>
		public enum ScrollType
		{
			Horizontal,
			Vertical
		} 

		/// <summary>
		/// Raised with (_rangeStart, _rangeEnd) after a move that recycled at least one child.
		/// </summary>
		[Serializable]
		public class ScrollVisibleRange : UnityEvent<int, int> {}
		// Index, Element
		[Serializable]
		public class ScrollElementChange : UnityEvent<int, GameObject> {}
		#endregion

		#region Inspector settings

		[SerializeField]
		private bool m_Inertia = true;  
		[SerializeField]
		private float m_DecelerationRate = 0.135f; // Only used when inertia is enabled
		[SerializeField]
		private float m_ScrollSensitivity = 1.0f;

		/// <summary>
		/// Parent of the recycled children; its GridLayoutGroup supplies the cell size and spacing
		/// used for jump distances.
		/// </summary>
		[SerializeField]
		private RectTransform m_rootContent;
		/// <summary>
		/// Its anchoredPosition is read as the current scroll position; Initialize sets it from
		/// rootContent, and IsActive is false while it is null.
		/// </summary>
		[SerializeField]
		private RectTransform m_contentHead;
		[SerializeField]
		private ScrollType m_scrollType;
		/// <summary>
		/// Blocks wheel and drag input only; paging and any remaining velocity still move the
		/// content.
		/// </summary>
		[SerializeField]
		private bool m_draggingDisabled;

		[SerializeField]
		private ScrollVisibleRange m_OnElementRangeChanged = new ScrollVisibleRange();

		[SerializeField]
		private ScrollElementChange m_OnElementHide = new ScrollElementChange();

		[SerializeField]
		private ScrollElementChange m_OnElementShow = new ScrollElementChange();		
		#endregion

		#region Properties
		public RectTransform rootContent { get { return m_rootContent; } }
		public RectTransform ContentHead { get { return m_contentHead; } set { m_contentHead = value; } }
		
		public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
		public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
		public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }

		public ScrollVisibleRange onElementRangeChanged
		{
			get { return m_OnElementRangeChanged; }
			set { m_OnElementRangeChanged = value; }
		}

		public ScrollElementChange onElementDismissed
		{
			get { return m_OnElementHide; }
			set { m_OnElementHide = value; }
		}

		public ScrollElementChange onElementShow
		{
			get { return m_OnElementShow; }
			set { m_OnElementShow = value; }
		}
		#endregion

		#region Internal vars
		// The offset from handle position to mouse down position
		private Vector2 m_PointerStartLocalCursor = Vector2.zero;
		/// <summary>
		/// ContentHead position at drag start; OnDrag adds the pointer displacement to it.
		/// </summary>
		private Vector2 m_ContentStartPosition = Vector2.zero; 

		private RectTransform m_ViewRect;
		private Vector2 m_Velocity;
		private bool m_Dragging;

		[SerializeField]
		private float _flingMultiplier = 1;
		[SerializeField]
		private float _pageSmoothTime = 0.1f;
		private bool _isPaging;
		/// <summary>
		/// Accumulates while paging, so each extra PageForward or PageBack call pushes the target
		/// one more cell.
		/// </summary>
		private Vector2 _pageTarget = Vector2.zero;

		private RectTransform viewRect
		{
			get
			{
				if (m_ViewRect == null)
					m_ViewRect = (RectTransform)transform;
				return m_ViewRect;
			}
		}

		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

		[NonSerialized]
		private bool m_HasRebuiltLayout;
		#endregion

		/// <summary>
		/// Last position applied during drag or paging, so the next step's change can be measured
		/// even after ContentHead has been jumped to the other end.
		/// </summary>
		private Vector2 _tempAnchorPosition;
		/// <summary>
		/// Spans between the outermost children's anchored positions, recomputed on every move.
		/// </summary>
		private float _cellRowLength;
		private float _cellColumnLength;

		private GridLayoutGroup _layout;
		/// <summary>
		/// Data indices shown by the head and tail children; the two child indices below are the
		/// sibling indices of those children.
		/// </summary>
		private int _rangeStart;
		private int _rangeEnd;
		private int _childHeadIndex;
		private int _childTailIndex;
		private int _totalElements;

		#region Private calculated properties
		private float CellWidthOffset
		{
			get
			{
				return _layout.cellSize.x + _layout.spacing.x;
			}
		}

		private float CellHeightOffset
		{
			get
			{
				return _layout.cellSize.y + _layout.spacing.y;
			}
		}
		/// <summary>
		/// Jump distance for a recycled child: span plus one cell, e.g. children at x 0, 110, 220,
		/// 330 with cell 100 and spacing 10 give 330 + 110 = 440, placing the child at 0 one cell
		/// past the one at 330.
		/// </summary>
		private float HorizontalOffset
		{
			get
			{
				return _cellRowLength + CellWidthOffset;
			}
		}

		private float VerticalOffset
		{
			get
			{
				return _cellColumnLength + CellHeightOffset;
			}
		}
		#endregion

		#region Force
		/// <summary>
		/// Needs m_rootContent assigned; reuses its GridLayoutGroup or adds one so the cell offsets
		/// have a source.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			_layout = rootContent.GetComponent<GridLayoutGroup>();
			if(_layout == null)
			{
				_layout = rootContent.gameObject.AddComponent<GridLayoutGroup>();	
			}
		}

		public void Initialize(int totalElements)
		{
			Initialize(totalElements, 0);
		}

		/// <summary>
		/// Maps the first child to startingElementIndex and the last to the index childCount - 1
		/// further on, modulo the total, e.g. start 8, 5 children, 10 elements gives (8 + 4) % 10 =
		/// 2. totalElements must be nonzero or the modulo throws.
		/// </summary>
		public void Initialize(int totalElements, int startingElementIndex)
		{
			m_contentHead = m_rootContent.FirstChild();

			_totalElements = totalElements;
			_childHeadIndex = 0;
			_childTailIndex = rootContent.childCount - 1;
			_rangeStart = startingElementIndex;
			_rangeEnd = (startingElementIndex + (rootContent.childCount - 1)) % _totalElements;
		}
		#endregion

		#region Logic
		protected override void OnEnable()
		{
			base.OnEnable();
			// Registration makes the canvas call Rebuild, which marks the layout as built at
			// PostLayout.
			CanvasUpdateRegistry.RegisterCanvasElementForLayoutRebuild(this);
		}

		protected override void OnDisable()
		{
			CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this);
			m_HasRebuiltLayout = false;
			base.OnDisable();
		}

		public override bool IsActive()
		{
			return base.IsActive() && ContentHead != null;
		}

		/// <summary>
		/// Forces a canvas update until the first PostLayout rebuild has happened, except while a
		/// layout rebuild is already running.
		/// </summary>
		protected void EnsureLayoutHasRebuilt()
		{
			if (!m_HasRebuiltLayout && !CanvasUpdateRegistry.IsRebuildingLayout())
				Canvas.ForceUpdateCanvases();
		}

		public virtual void StopMovement()
		{
			m_Velocity = Vector2.zero;
		}

		/// <summary>
		/// The first call of a paging run snapshots the current position; later calls only extend
		/// the target. Back moves one cell in the positive direction, Forward in the negative.
		/// </summary>
		public virtual void PageBack()
		{
			StopMovement();
			if (!_isPaging)
			{
				_tempAnchorPosition = ContentHead.anchoredPosition;
				_pageTarget = ContentHead.anchoredPosition;		
			}
			_isPaging = true;
			if(m_scrollType == ScrollType.Horizontal)
				_pageTarget.x += CellWidthOffset;
			else
				_pageTarget.y += CellHeightOffset;
		}

		public virtual void PageForward()
		{
			StopMovement();
			if (!_isPaging)
			{
				_tempAnchorPosition = ContentHead.anchoredPosition;
				_pageTarget = ContentHead.anchoredPosition;	
			}
			_isPaging = true;
			if(m_scrollType == ScrollType.Horizontal)
				_pageTarget.x -= CellWidthOffset;
			else
				_pageTarget.y -= CellHeightOffset;
		}


		public virtual void Rebuild(CanvasUpdate executing)
		{
			if (executing != CanvasUpdate.PostLayout)
				return;

			m_HasRebuiltLayout = true;
		}

		public virtual void LayoutComplete()
		{}

		public virtual void GraphicUpdateComplete()
		{}

		/// <summary>
		/// Flips y and folds the stronger axis onto the scroll axis, e.g. vertical with delta (3,
		/// -1) becomes (3, 1), then y = 3 and x = 0. Outside drag and paging, the change is
		/// measured from ContentHead.
		/// </summary>
		public virtual void OnScroll(PointerEventData data)
		{
			if (!IsActive () || m_draggingDisabled)
				return;

			EnsureLayoutHasRebuilt();

			var delta = data.scrollDelta;
			delta.y *= -1;
			if (m_scrollType == ScrollType.Vertical)
			{
				if (Mathf.Abs (delta.x) > Mathf.Abs (delta.y))
					delta.y = delta.x;
				delta.x = 0;
			}
			if (m_scrollType == ScrollType.Horizontal)
			{
				if (Mathf.Abs (delta.y) > Mathf.Abs (delta.x))
					delta.x = delta.y;
				delta.y = 0;
			}
			
			var position = ContentHead.anchoredPosition;
			position += delta * m_ScrollSensitivity;
			SetContentAnchoredPosition(position);
		}
		
		public virtual void OnInitializePotentialDrag(PointerEventData eventData)
		{
			m_Velocity = Vector2.zero;
		}
		
		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			
			if (!IsActive () || m_draggingDisabled)
				return;

			m_PointerStartLocalCursor = Vector2.zero;
			// Start point in viewRect local space; OnDrag and OnEndDrag measure displacement from
			// it.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
			m_ContentStartPosition = ContentHead.anchoredPosition;
			// Resets the running position so the first drag step's change starts from here.
			_tempAnchorPosition = m_ContentStartPosition;
			m_Dragging = true;
		}
		
		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;

			if (m_draggingDisabled)
				return;

			m_Dragging = false;
			
			if (m_Inertia)
			{
				Vector2 localCursor;
				if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out localCursor))
					return;
				// Velocity is the total drag displacement, not a per-second speed: a 200 unit drag
				// with multiplier 1 gives 200 units per second in LateUpdate.
				m_Velocity = (localCursor - m_PointerStartLocalCursor) * _flingMultiplier;
			}
		}
		
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			
			if (!IsActive () || m_draggingDisabled)
				return;
			
			Vector2 localCursor;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out localCursor))
				return;
			
			// Absolute target from the start position; SetContentAnchoredPosition turns it into an
			// incremental change through _tempAnchorPosition.
			var pointerDelta = localCursor - m_PointerStartLocalCursor;
			var position = m_ContentStartPosition + pointerDelta;
			SetContentAnchoredPosition(position);
		}

		/// <summary>
		/// Has no bounds check and always advances the range; the reverse moves below can refuse
		/// and return false.
		/// </summary>
		private bool MoveChildLeftToRight(RectTransform child)
		{
			var pos = child.anchoredPosition;
			
			// Move content left by the width of the cell
			pos.x = pos.x + HorizontalOffset;
			child.anchoredPosition = pos;
			
			ShiftRangeForward();
			
			return true;
		}

		private bool MoveChildRightToLeft(RectTransform child)
		{
			var pos = child.anchoredPosition;
			
			// Move content right by the width of the cell
			pos.x = pos.x - HorizontalOffset;
			child.anchoredPosition = pos;
			
			// If the child would be located beyond the content container bounds
			// Move it back to its original position and ignore the operation
			if (!rootContent.IsChildOverlapping(child))
			{
				// Move it back
				pos.x = pos.x + HorizontalOffset;
				child.anchoredPosition = pos;
				return false;
			}
			
			ShiftRangeBack();
			
			return true;
		}

		private bool MoveChildTopToBottom(RectTransform child)
		{
			var pos = child.anchoredPosition;
			
			// Move content top by the width of the cell
			pos.y = pos.y - VerticalOffset;
			child.anchoredPosition = pos;
			
			ShiftRangeForward();
			
			return true;
		}

		private bool MoveChildBottomToTop(RectTransform child)
		{
			var pos = child.anchoredPosition;
			
			// Move content bottom by the width of the cell
			pos.y = pos.y + VerticalOffset;
			child.anchoredPosition = pos;
			
			// If the child would be located beyond the content container bounds
			// Move it back to its original position and ignore the operation
			if (!rootContent.IsChildOverlapping(child))
			{
				// Move it back
				pos.y = pos.y - VerticalOffset;
				child.anchoredPosition = pos;
				return false;
			}
			
			ShiftRangeBack();
			
			return true;
		}

		/// <summary>
		/// Hides the old head with its data index, advances both rings, then renames the new tail
		/// and shows it with the new _rangeEnd.
		/// </summary>
		private void ShiftRangeForward()
		{
			// Current head should be hidden
			m_OnElementHide.Invoke(_rangeStart, rootContent.GetChild(_childHeadIndex).gameObject);

			_childHeadIndex = (_childHeadIndex + 1).Wrap(0, rootContent.childCount);
			_childTailIndex = (_childTailIndex + 1).Wrap(0, rootContent.childCount);

			_rangeStart = (_rangeStart + 1).Wrap(0, _totalElements);
			_rangeEnd = (_rangeEnd + 1).Wrap(0, _totalElements);

			// Old head becomes the new tail and requires new data
			var child = rootContent.GetChild(_childTailIndex).gameObject;
			// The child's name follows the data index it now shows.
			child.name = _rangeEnd.ToString();
			m_OnElementShow.Invoke(_rangeEnd, child);
		}

		private void ShiftRangeBack()
		{			
			// Current tail should be hidden
			m_OnElementHide.Invoke(_rangeEnd, rootContent.GetChild(_childTailIndex).gameObject);
			
			_childHeadIndex = (_childHeadIndex - 1).Wrap(0, rootContent.childCount);
			_childTailIndex = (_childTailIndex - 1).Wrap(0, rootContent.childCount);

			_rangeStart = (_rangeStart - 1).Wrap(0, _totalElements);
			_rangeEnd = (_rangeEnd - 1).Wrap(0, _totalElements);

			// Old tail becomes the new head and requires new data
			var child = rootContent.GetChild(_childHeadIndex).gameObject;
			child.name = _rangeStart.ToString();
			m_OnElementShow.Invoke(_rangeStart, child);
		}
		
		/// <summary>
		/// Pins the off axis, shifts every child by the change, records the children's span, then
		/// recycles each child that no longer overlaps rootContent.
		/// </summary>
		protected virtual void SetContentAnchoredPosition(Vector2 position)
		{
			if (m_scrollType != ScrollType.Horizontal)
				position.x = ContentHead.anchoredPosition.x;
			if (m_scrollType != ScrollType.Vertical)
				position.y =  ContentHead.anchoredPosition.y;
			
			Vector2 change;
			if(m_Dragging || _isPaging)
			{
				// During drag or paging the change is relative to the last applied step, because
				// ContentHead may have been moved by recycling.
				change = position - _tempAnchorPosition;
				_tempAnchorPosition = position;
			}
			else
			{
				change = position - ContentHead.anchoredPosition;
			}

			var minX = float.MaxValue;
			var maxX = float.MinValue;
			var minY = float.MaxValue;
			var maxY = float.MinValue;
			var count = rootContent.childCount;

			for(int i = 0; i < count; i++)
			{
				var child = rootContent.GetChild(i) as RectTransform;
				
				// Update its anchor position
				child.anchoredPosition += change;

				// Recalculate the boundaries
				minX = Math.Min(minX, child.anchoredPosition.x);
				maxX = Mathf.Max(maxX, child.anchoredPosition.x);
				minY = Mathf.Min(minY, child.anchoredPosition.y);
				maxY = Mathf.Max(maxY, child.anchoredPosition.y);
			}

			// Calculate the total playable position width of all the children
			// And the total length they take up
			_cellRowLength = maxX - minX;
			_cellColumnLength = maxY - minY;

			var hasMoved = false;
			for(int i = 0; i < count; i++)
			{
				var child = rootContent.GetChild(i) as RectTransform;

				if (rootContent.IsChildOverlapping(child))
					continue;

				// Determine the direction of the movement
				var delta = (Vector2)(child.position - rootContent.position);

				// Horizontal overlap
				if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
				{
					// A child left of centre is sent to the right end; one to the right is sent to
					// the left end.
					if (delta.x <= 0)
					{
						hasMoved |= MoveChildLeftToRight(child);
					}
					else
					{
						hasMoved |= MoveChildRightToLeft(child);
					}
				}
				// Vertical overlap
				else
				{
					// In the vertical case, a child above centre goes to the bottom and one below
					// goes to the top.
					if (delta.y > 0)
					{
						hasMoved |= MoveChildTopToBottom(child);
					}
					else
					{
						hasMoved |= MoveChildBottomToTop(child);
					}
				}
			}

			// Only fire the callback when there has been action to the hierarchy adjustment
			if(hasMoved)
				m_OnElementRangeChanged.Invoke(_rangeStart, _rangeEnd);
		}
		
		/// <summary>
		/// Paging eases toward _pageTarget; otherwise any release velocity decays and moves the
		/// content.
		/// </summary>
		protected virtual void LateUpdate()
		{
			if (!ContentHead)
				return;
			
			if (_isPaging)
			{
				bool finishedPage = false;
				// Within one unit the target is applied exactly and paging ends.
				if ((_pageTarget - _tempAnchorPosition).magnitude < 1)
				{
					finishedPage = true;
					SetContentAnchoredPosition(_pageTarget);
				}
				else
				{
					// The velocity starts at zero every frame, so each SmoothDamp call covers a
					// fraction of the remaining distance from rest.
					var velocity = Vector2.zero;
					var newPosition = Vector2.SmoothDamp(_tempAnchorPosition, _pageTarget, ref velocity, _pageSmoothTime);
					SetContentAnchoredPosition(newPosition);
				}
				
				if (finishedPage)
				{
					_isPaging = false;
				}
			}
			else
			{
				EnsureLayoutHasRebuilt();
				
				float deltaTime = Time.unscaledDeltaTime;
				
				// If it's not being dragged and we have velociy, then we start moving
				if (!m_Dragging && (m_Velocity != Vector2.zero))
				{
					Vector2 position = ContentHead.anchoredPosition;
					
					for (int axis = 0; axis < 2; axis++)
					{
						// Apply velocity
						if (m_Inertia)
						{
							m_Velocity[axis] *= Mathf.Pow(m_DecelerationRate, deltaTime);
							// Speeds below one unit per second snap to zero so the motion ends.
							if (Mathf.Abs (m_Velocity[axis]) < 1)
								m_Velocity[axis] = 0;
							position[axis] += m_Velocity[axis] * deltaTime;
						}
						else
						{
							// Without inertia the velocity is cleared and nothing moves.
							m_Velocity[axis] = 0;
						}
					}
					
					// Checked after decay, so an axis that just reached zero adds no final step.
					if (m_Velocity != Vector2.zero)
					{
						SetContentAnchoredPosition(position);
					}
				}
			}
		}
		
		/// <summary>
		/// Explicit ICanvasElement member returning this component's transform.
		/// </summary>
		Transform ICanvasElement.transform
		{
			get { return transform; }
		}
		#endregion
	}
}
