/*
 * Base for scrollable tables that keep only on-screen cells alive and recycle the rest through a
 * pool keyed by GameObject name. Setting DataSource flags a reload; Update then runs ReloadData,
 * which measures every cell and sizes the content, and an end-of-frame coroutine rebuilds the
 * visible cells. Scroll events from the ScrollRect update the cached offsets and flag a refresh,
 * which LateUpdate applies by hiding and adding cells at the range edges. Subclasses supply the
 * axis-specific visible range, prefix sums and filler elements that stand in for unloaded cells.
 */
namespace Belsavel.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Linq;
	using Belsavel.Core;
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.SocialPlatforms;
	using Range = UnityEngine.SocialPlatforms.Range;
	using UnityEngine.UI;
	
	[RequireComponent(typeof(ScrollRect))]
	public abstract class TableViewBase : MonoBehaviour
	{
		/// <summary>
		/// Setting the data source defers the reload to the next Update instead of rebuilding at
		/// once.
		/// </summary>
		public ITableViewDataSource DataSource {
			get {
				return _dataSource;
			}

			set {
				_dataSource = value;
				_requiresReload = true;
			}
		}

		/// <summary>
		/// Caps how many distinct reuse identifiers the pool holds; StoreCellForReuse evicts the
		/// oldest identifier once the cap is reached.
		/// </summary>
		public int MaxStoredReuseCellTypes {
			get {
				return _maxStoredReuseCellTypes;
			}

			set {
				_maxStoredReuseCellTypes = value;
			}
		}

		[SerializeField]
		private int _maxStoredReuseCellTypes = 2;

		/// <summary>
		/// Read only by SetInitialVisibleCells, where it makes the first built range cover every
		/// cell instead of only the visible ones.
		/// </summary>
		public bool PreloadAllCells {
			get {
				return _preloadAllCells;
			}

			set {
				_preloadAllCells = value;
			}
		}


		/// <summary>
		/// Pops the longest-stored cell for the identifier, or returns null when none is pooled.
		/// The cell stays parented to the inactive pool container until AddCell moves it into the
		/// content.
		/// </summary>
		public GameObject GetReusableCell(string reuseIdentifier)
		{
			LinkedList<GameObject> cells;
			if (!_reusableCells.TryGetValue(reuseIdentifier, out cells)) {
				return null;
			}

			if (cells.Count == 0) {
				return null;
			}

			GameObject cell = cells.First.Value;
			cells.RemoveFirst();

			return cell;
		}

		/// <summary>
		/// Set by ReloadData. While it is true, LateUpdate skips refreshing and the subclass scroll
		/// setters ignore writes.
		/// </summary>
		public bool IsEmpty { get; set; }

		/// <summary>
		/// Does nothing without a data source. When reached from Update on a non-empty table, the
		/// reload flag stays set until DelayedRecalculate clears it, which holds off LateUpdate
		/// refreshes in the meantime.
		/// </summary>
		public void ReloadData()
		{
			if (_dataSource == null) {
				return;
			}

			// load sizes
			_cellSizes = new Vector2[_dataSource.GetNumberOfCellsForTableView(this)];
			IsEmpty = _cellSizes.Length == 0;

			if (IsEmpty) {
				ClearAllCells();
				if (_scrollRect != null) {
					// Only a scrolling axis collapses to zero; for example, a horizontal-only
					// table keeps its current content height.
					_scrollRect.content.sizeDelta = new Vector2(_scrollRect.horizontal ? 0 : TableContentWidth, _scrollRect.vertical ? 0 : TableContentHeight);
				}
				_requiresReload = false;
				_requiresRefresh = false;
				return;
			}

			_cumulativeCellHeights = new float[_cellSizes.Length];
			_cumulativeCellWidths = new float[_cellSizes.Length];
			// A value of -1 marks every prefix sum as stale, so the next ToIndex call recomputes
			// from the first cell.
			_cleanCumulativeIndex = -1;
			for (int i = 0; i < _cellSizes.Length; ++i) {
				_cellSizes[i] = _dataSource.GetSizeForCellInTableView(this, i);
			}

			if (_scrollRect != null) {
				// Asking for the last index fills the whole prefix array on the table's axis; the
				// other axis returns its current content size.
				_scrollRect.content.sizeDelta = new Vector2(CalculateContentWidthToIndex(_cellSizes.Length - 1), CalculateContentHeightToIndex(_cellSizes.Length - 1));
			}

			if (_delayedRecalculateHelper == null) {
				// do a recalculate at the end of the frame -- this prevents UI elements such as LayoutElements and SizeFitters conflicting with the scrollrect
				_delayedRecalculateHelper = CoroutineHelper.StartCoroutine(DelayedRecalculate());
			}
		}

		public GameObject GetCellAtIndex(int index)
		{
			GameObject cell = null;

			_visibleCells.TryGetValue(index, out cell);

			return cell;
		}

		public Range VisibleCellRange {
			get {
				return _visibleCellRange;
			}
		}

		/// <summary>
		/// Re-reads one cell's size after the data source changes it and resizes the content by the
		/// difference. For example, a height going from 50 to 80 grows the content by 30. The
		/// visible range is adjusted later, in LateUpdate.
		/// </summary>
		public void NotifyCellDimensionsChanged(int index)
		{
			Vector2 oldSize = _cellSizes[index];

			_cellSizes[index] = _dataSource.GetSizeForCellInTableView(this, index);

			// Min keeps an earlier stale point from being moved forward; sums from index onward
			// are recomputed lazily.
			_cleanCumulativeIndex = Mathf.Min(_cleanCumulativeIndex, index - 1);

			Vector2 size = _cellSizes[index];

			if (_visibleCellRange.Contains(index)) {
				GameObject cell = this.GetCellAtIndex(index);
				cell.GetComponent<LayoutElement>().preferredHeight = size.y;
				cell.GetComponent<LayoutElement>().preferredWidth = size.x;
			}

			float heightChange = size.y - oldSize.y;
			float widthChange = size.x - oldSize.x;

			_scrollRect.content.sizeDelta = new Vector2(
				_scrollRect.content.sizeDelta.x + widthChange,
				_scrollRect.content.sizeDelta.y + heightChange);

			_requiresRefresh = true;
		}

		/// <summary>
		/// The content size minus the table's own viewport size; it is zero or below when
		/// everything fits.
		/// </summary>
		public float ScrollableHeight {
			get {
				Rect contentRect = _scrollRect.content.rect;
				return contentRect.height - (transform as RectTransform).rect.height;
			}
		}

		public float ScrollableWidth {
			get {
				Rect contentRect = _scrollRect.content.rect;
				return contentRect.width - (transform as RectTransform).rect.width;
			}
		}

		public float TableContentHeight {
			get {
				return _scrollRect.content.sizeDelta.y;
			}
		}

		public float TableContentWidth {
			get {
				return _scrollRect.content.sizeDelta.x;
			}
		}

		public ScrollRect ScrollRect {
			get {
				return _scrollRect;
			}
		}

		public void ClearStoredCells()
		{
			_reusableCells.Clear();
			_reusableCellContainer.gameObject.DestroyAllChildren();
		}

		/// <summary>
		/// Flags a reload so the next Update rebuilds everything from the data source.
		/// </summary>
		public void ClearTable()
		{
			this.ClearAllCells();
			this.ClearStoredCells();

			_requiresRefresh = true;
			_requiresReload = true;
		}

		/// <summary>
		/// When the scrollrect changes.
		/// </summary>
		/// <param name="newScrollValue">New scroll value.</param>
		protected void ScrollViewValueChanged(Vector2 newScrollValue)
		{
			if (DataSource == null) {
				return;
			}

			// convert the normalized scroll values into offsets
			float normalizedScrollY = 1 - newScrollValue.y;
			// The ScrollRect's normalized y is 1 at the top, so it is inverted to make _scrollY
			// grow downward: y 0.25 with 400 scrollable gives 300. The horizontal value needs no
			// inversion.
			var newScrollY = normalizedScrollY * ScrollableHeight;
			float normalizedScrollX = newScrollValue.x;
			var newScrollX = normalizedScrollX * ScrollableWidth;

			float oldScrollX = _scrollX;
			float oldScrollY = _scrollY;

			// early exit if nothing changes
			if (newScrollY == oldScrollY
				&& newScrollX == oldScrollX) {
				return;
			}

			_scrollY = newScrollY;
			_scrollX = newScrollX;

			// Overscroll beyond the elastic distance is clamped and written back to the
			// ScrollRect. Example: 400 scrollable, an elastic distance of 50 and an offset of 470
			// give 450, a normalized y of 1 - 1.125 = -0.125. A distance of zero skips this step.
			if (ScrollableHeight > 0 && MaxVerticalElasticDistance > 0) {
				if (_scrollY > ScrollableHeight + MaxVerticalElasticDistance || _scrollY < -MaxVerticalElasticDistance) {
					_scrollY = Mathf.Clamp(_scrollY, -MaxVerticalElasticDistance, ScrollableHeight + MaxVerticalElasticDistance);
					float percentage = _scrollY / ScrollableHeight;
					_scrollRect.verticalNormalizedPosition = 1 - percentage;
				}
			}

			if (ScrollableWidth > 0 && MaxHorizontalElasticDistance > 0) {
				if (_scrollX > ScrollableWidth + MaxHorizontalElasticDistance || _scrollX < -MaxHorizontalElasticDistance) {
					_scrollX = Mathf.Clamp(_scrollX, -MaxHorizontalElasticDistance, ScrollableWidth + MaxHorizontalElasticDistance);
					float percentage = _scrollX / ScrollableWidth;
					_scrollRect.horizontalNormalizedPosition = percentage;
				}
			}

			_requiresRefresh = true;
		}

		public float MaxVerticalElasticDistance;
		public float MaxHorizontalElasticDistance;

		private CoroutineHelper _delayedRecalculateHelper;

		protected ITableViewDataSource _dataSource;
		protected bool _requiresReload;

		protected ScrollRect _scrollRect;
		/// <summary>
		/// Element i holds the total size of cells 0 through i on that axis; entries above
		/// _cleanCumulativeIndex may be stale.
		/// </summary>
		protected float[] _cumulativeCellHeights;
		protected float[] _cumulativeCellWidths;
		protected int _cleanCumulativeIndex;
		protected Dictionary<int, GameObject> _visibleCells = new Dictionary<int, GameObject>();
		protected Vector2[] _cellSizes = new Vector2[0];
		/// <summary>
		/// Insertion order lets StoreCellForReuse evict the oldest identifier first.
		/// </summary>
		protected OrderedDictionary<string, LinkedList<GameObject>> _reusableCells = new OrderedDictionary<string, LinkedList<GameObject>>();
		protected Range _visibleCellRange;
		protected RectTransform _reusableCellContainer;

		/// <summary>
		/// The cached y-scroll position.
		/// </summary>
		protected float _scrollY;
		/// <summary>
		/// The cached x-scroll position.
		/// </summary>
		protected float _scrollX;
		protected bool _requiresRefresh;

		/// <summary>
		/// Calculates the visible cell range using the given ScrollOffset value
		/// </summary>
		/// <returns>The current visible cell range.</returns>
		protected abstract Range CalculateCurrentVisibleCellRange();

		/// <summary>
		/// Updates the table view's scrolling filler elements, which are used to take up space that is otherwise not occupied by cells
		/// These elements are needed since a ScrollRect doesn't work well with constantly changing content size
		/// </summary>
		protected abstract void UpdateScrollRectDynamicFillerElements();

		/// <summary>
		/// Calcutes the content height to the given index.
		/// </summary>
		/// <param name="index">Index (inclusive).</param>
		protected abstract float CalculateContentHeightToIndex(int index);
		protected abstract float CalculateContentWidthToIndex(int index);

		/// <summary>
		/// The pool container is kept inactive so stored cells stay hidden. Subclass overrides call
		/// this first because they parent fillers to _scrollRect.content.
		/// </summary>
		protected virtual void Awake()
		{
			this._scrollRect = GetComponent<ScrollRect>();
			this._reusableCellContainer = new GameObject("ReusableCells", typeof(RectTransform)).GetComponent<RectTransform>();
			this._reusableCellContainer.SetParent(this.transform, false);
			this._reusableCellContainer.gameObject.SetActive(false);
		}

		private void Update()
		{
			if (this._requiresReload) {
				this.ReloadData();
			}
		}

		/// <summary>
		/// The refresh waits until no reload is pending and there are cells to show.
		/// </summary>
		private void LateUpdate()
		{
			if (this._requiresRefresh && !this._requiresReload && _dataSource != null && !IsEmpty) {
				this.RefreshVisibleCells();
			}
		}

		private void Start()
		{
			_scrollRect.onValueChanged.AddListener(ScrollViewValueChanged);
		}

		private void OnDestroy()
		{
			_scrollRect.onValueChanged.RemoveListener(ScrollViewValueChanged);

			if (_delayedRecalculateHelper != null) {
				_delayedRecalculateHelper.Stop();
			}
		}

		/// <summary>
		/// Waiting for the end of the frame lets layout settle first. Clearing the helper
		/// afterwards lets the next ReloadData schedule another rebuild.
		/// </summary>
		private IEnumerator DelayedRecalculate()
		{
			yield return new WaitForEndOfFrame();

			_requiresReload = false;
			RecalculateVisibleCellsFromScratch();

			_delayedRecalculateHelper = null;
		}


		[Serializable]
		public class CellVisibilityChangeEvent : UnityEvent<int, bool> { }

		public CellVisibilityChangeEvent onCellVisibilityChanged;

		protected enum CellRange
		{
			FirstCell,
			LastCell
		}

		[SerializeField]
		private bool _preloadAllCells;

		/// <summary>
		/// Resets all the cell views.
		/// </summary>
		protected void RecalculateVisibleCellsFromScratch()
		{
			// Clearing first sends every cell to the pool, so the data source can reuse them while
			// the new range is built.
			this.ClearAllCells();
			this.SetInitialVisibleCells();
		}

		protected void ClearAllCells()
		{
			// Each pass hides the front cell, shrinking _visibleCellRange until the map is empty.
			while (this._visibleCells.Count > 0) {
				this.HideCell(CellRange.FirstCell);
			}

			this._visibleCellRange = new Range(0, 0);
		}

		protected void SetInitialVisibleCells()
		{
			Range newRange;
			if (PreloadAllCells) {
				newRange = new Range(0, _dataSource.GetNumberOfCellsForTableView(this));
			} else {
				newRange = this.CalculateCurrentVisibleCellRange();
			}

			// error checking... something might not've calculated correctly, so just show everything in that case
			if (newRange.Last() >= _cellSizes.Length) {
				// Example: 10 cells and a computed Range(8, 5), whose last index is 12, become
				// Range(0, 10).
				newRange = new Range(0, _cellSizes.Length);
			}

			for (int i = 0; i < newRange.count; ++i) {
				this.AddCell(newRange.from + i, CellRange.LastCell);
			}
			this._visibleCellRange = newRange;
			this.UpdateScrollRectDynamicFillerElements();
		}

		/// <summary>
		/// Places a data-source cell into the content between the two fillers; the caller updates
		/// the range itself.
		/// </summary>
		protected void AddCell(int index, CellRange position)
		{
			if (index >= _cellSizes.Length) {
				Debug.DebugBreak();
				return;
			}

			GameObject cell = _dataSource.GetCellForIndexInTableView(this, index);
			cell.transform.SetParent(_scrollRect.content, false);

			LayoutElement layoutElement = cell.GetComponent<LayoutElement>();
			if (layoutElement == null) {
				layoutElement = cell.gameObject.AddComponent<LayoutElement>();
			}

			Vector2 cellSize = this._cellSizes[index];
			layoutElement.preferredHeight = cellSize.y;
			layoutElement.preferredWidth = cellSize.x;

			_visibleCells[index] = cell;

			int siblingIndex = -1;
			if (_visibleCells.ContainsKey(index - 1)) {
				siblingIndex = _visibleCells[index - 1].transform.GetSiblingIndex() + 1;
			}

			// The reparented cell is the last child, so childCount - 2 moves it just before the
			// trailing filler: [lead, c0, c1, trail, new] becomes [lead, c0, c1, new, trail].
			// Front cells go right after their visible predecessor, or to index 1 behind the
			// leading filler.
			if (position == CellRange.LastCell) {
				cell.transform.SetSiblingIndex(_scrollRect.content.childCount - 2);
			} else if (siblingIndex == -1) {
				cell.transform.SetSiblingIndex(1);
			} else {
				cell.transform.SetSiblingIndex(siblingIndex);
			}

			onCellVisibilityChanged.Invoke(index, true);
		}

		/// <summary>
		/// Moves the range without a rebuild: trim the front, trim the back, then add at each end.
		/// Example: an old range of 2..5 and a new one of 4..7 hide 2 and 3 and add 6 and 7.
		/// </summary>
		protected void RefreshVisibleCells()
		{
			var newRange = CalculateCurrentVisibleCellRange();

			int oldLast = this._visibleCellRange.Last();
			int newLast = newRange.Last();

			if (newRange.from > oldLast || newLast < _visibleCellRange.from) {
				// don't bother trying to stuff these cells together, since recalculating from scratch should be cheaper
				this.RecalculateVisibleCellsFromScratch();
				this._requiresRefresh = false;

				return;
			}

			for (int i = this._visibleCellRange.from; i < newRange.from; ++i) {
				this.HideCell(CellRange.FirstCell);
			}

			for (int i = newLast; i < oldLast; ++i) {
				this.HideCell(CellRange.LastCell);
			}

			// Front cells are added in ascending order, so each one after the first finds its
			// predecessor already visible and is placed behind it.
			for (int i = newRange.from; i < _visibleCellRange.from; ++i) {
				this.AddCell(i, CellRange.FirstCell);
			}

			for (int i = oldLast + 1; i <= newLast; ++i) {
				this.AddCell(i, CellRange.LastCell);
			}

			this._visibleCellRange = newRange;

			this.UpdateScrollRectDynamicFillerElements();

			_requiresRefresh = false;
		}

		/// <summary>
		/// Hides a cell from view and moves it into the reusable cell queue
		/// </summary>
		/// <param name="position">Position.</param>
		protected void HideCell(CellRange position)
		{
			// Takes the cell at the chosen edge, pools it and shrinks the range from that edge;
			// the range must match _visibleCells.
			int index = position == CellRange.LastCell ? this._visibleCellRange.Last() : this._visibleCellRange.from;

			GameObject cell = this._visibleCells[index];
			this.StoreCellForReuse(cell);
			_visibleCells.Remove(index);
			this._visibleCellRange.count--;

			if (position == CellRange.FirstCell) {
				this._visibleCellRange.from++;
			}

			onCellVisibilityChanged.Invoke(index, false);
		}

		protected LayoutElement CreateEmptyScrollRectDynamicFillerElement(string name)
		{
			GameObject fillerGameObject = new GameObject(name, typeof(RectTransform), typeof(LayoutElement));
			LayoutElement layoutElement = fillerGameObject.GetComponent<LayoutElement>();

			return layoutElement;
		}

		/// <summary>
		/// The GameObject name is the reuse identifier, so data sources must name cells
		/// consistently for GetReusableCell to find them. With a cap of 2 and pools A and B,
		/// storing a C cell destroys every A cell.
		/// </summary>
		protected void StoreCellForReuse(GameObject cell)
		{
			string reuseIdentifier = cell.name;
			
			if (string.IsNullOrEmpty(reuseIdentifier)) {
				// we can't reuse this cell... just destroy it :(
				UnityEngine.Object.Destroy(cell.gameObject);
				
				return;
			}

			// if too many categories of cells are being reused at the same time (eg. users must be scrolling super fast),
			// don't bother saving that category because it's probably not going to be reused anytime soon
			if (!_reusableCells.ContainsKey(reuseIdentifier)) {
				if (_reusableCells.Count == MaxStoredReuseCellTypes) {
					string oldReuseIdentifier = _reusableCells.GetOrderedKeys().GetFirst();
					LinkedList<GameObject> oldCells = _reusableCells[oldReuseIdentifier];
					_reusableCells.Remove(oldReuseIdentifier);

					// manually destroy the old cells
					foreach (GameObject oldCell in oldCells) {
						UnityEngine.Object.Destroy(oldCell);
					}
				}

				_reusableCells.Add(reuseIdentifier, new LinkedList<GameObject>());
			}

			// New cells go to the back while GetReusableCell takes from the front, so reuse is
			// first in, first out.
			_reusableCells[reuseIdentifier].AddLast(cell);
			cell.transform.SetParent(_reusableCellContainer, false);
		}
	}
}
