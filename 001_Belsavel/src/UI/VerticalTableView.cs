/*
 * Lays out table cells top to bottom and picks the visible rows from the vertical scroll offset.
 * Two filler elements pad the content above and below those rows. Row bottom edges are kept as
 * lazily extended prefix sums of cell heights, and a binary search over them maps a y offset to a
 * row.
 */
namespace Belsavel.UI
{
	using System.Linq;
	using Belsavel.Core;
	using UnityEngine;
	using UnityEngine.SocialPlatforms;
	using UnityEngine.UI;
	
	public class VerticalTableView : TableViewBase
	{
		public float ScrollY {
			get {
				return _scrollY;
			}

			set {
				if (IsEmpty) {
					return;
				}

				// The upper bound is the top edge of the last row, so ten rows of 50 allow at most
				// 450. The ScrollRect's normalized y runs the other way, so it receives 1 minus
				// the fraction.
				value = Mathf.Clamp(value, 0, GetScrollYForIndex(_cellSizes.Length - 1, above: true));
				if (_scrollY != value) {
					_scrollY = value;
					_requiresRefresh = true;

					float percentage = value / ScrollableHeight;
					_scrollRect.verticalNormalizedPosition = 1 - percentage;
				}
			}
		}

		/// <summary>
		/// Unlike the horizontal view, above true subtracts the row's own height and returns its
		/// top edge; otherwise this returns the bottom edge. Missing data or an out-of-range index
		/// gives 0.
		/// </summary>
		public float GetScrollYForIndex(int index, bool above) {
			if (_cumulativeCellHeights == null || _cumulativeCellHeights.Length <= index || _cellSizes == null || _cellSizes.Length <= index) {
				return 0;
			}

			float scrollY = _cumulativeCellHeights[index];
			if (above) {
				scrollY -= _cellSizes[index].y;
			}

			return scrollY;
		}

		private LayoutElement _topScrollRectDynamicFiller;
		private LayoutElement _bottomScrollRectDynamicFiller;
		
		protected override void Awake()
		{
			base.Awake();

			_topScrollRectDynamicFiller = CreateEmptyScrollRectDynamicFillerElement("TopScrollRectDynamicFiller");
			_topScrollRectDynamicFiller.transform.SetParent(this._scrollRect.content, false);

			_bottomScrollRectDynamicFiller = CreateEmptyScrollRectDynamicFillerElement("BottomScrollRectDynamicFiller");
			_bottomScrollRectDynamicFiller.transform.SetParent(this._scrollRect.content, false);
		}

		protected override void UpdateScrollRectDynamicFillerElements()
		{
			float totalHeight = 0;
			for (int i = 0; i < _visibleCellRange.from; ++i) {
				totalHeight += _cellSizes[i].y;
			}

			_topScrollRectDynamicFiller.preferredHeight = totalHeight;

			for (int i = _visibleCellRange.from; i <= _visibleCellRange.Last(); ++i) {
				totalHeight += _cellSizes[i].y;
			}

			// Whatever height the top filler and the visible rows don't use goes to the bottom
			// filler, so the visible rows keep their positions in the content.
			float fillerHeight = _scrollRect.content.rect.height - totalHeight;
			_bottomScrollRectDynamicFiller.preferredHeight = fillerHeight;
		}

		protected override Range CalculateCurrentVisibleCellRange()
		{
			float startYOfVisibleCells = this._scrollY;
			float endYOfVisibleCells = this._scrollY + (transform as RectTransform).rect.height;
			
			int from = this.FindIndexOfRowAtY(startYOfVisibleCells);
			int to = this.FindIndexOfRowAtY(endYOfVisibleCells);

			return new Range(from, to - from + 1);
		}

		protected override float CalculateContentHeightToIndex(int index)
		{
			// Starts from the last up-to-date sum and extends it to index; indices at or below
			// _cleanCumulativeIndex are returned straight from the cache.
			float totalHeight = this._cleanCumulativeIndex >= 0 ? this._cumulativeCellHeights[this._cleanCumulativeIndex] : 0;
			while (this._cleanCumulativeIndex < index) {
				this._cleanCumulativeIndex++;
				this._cumulativeCellHeights[this._cleanCumulativeIndex] = this._cellSizes[this._cleanCumulativeIndex].y + totalHeight;
				totalHeight = this._cumulativeCellHeights[this._cleanCumulativeIndex];
			}
			
			return this._cumulativeCellHeights[index];
		}

		/// <summary>
		/// Width does not vary per row, so the current content width is returned, leaving it
		/// unchanged when ReloadData sets the content size.
		/// </summary>
		protected override float CalculateContentWidthToIndex(int index)
		{
			return TableContentWidth;
		}

		private int FindIndexOfRowAtY(float y)
		{
			return FindIndexOfRowAtY(y, 0, _cumulativeCellHeights.Length - 1);
		}
		
		/// <summary>
		/// Finds the lowest row whose bottom edge is at or past y, so a y beyond the content yields
		/// the last row. Each probe extends the prefix sums as needed.
		/// </summary>
		private int FindIndexOfRowAtY(float y, int startIndex, int endIndex)
		{
			if (startIndex >= endIndex) {
				return startIndex;
			}
			
			int middleIndex = (startIndex + endIndex) / 2;
			float contentHeightToMiddleIndex = CalculateContentHeightToIndex(middleIndex);

			if (contentHeightToMiddleIndex >= y) {
				return FindIndexOfRowAtY(y, startIndex, middleIndex);
			} else {
				return FindIndexOfRowAtY(y, middleIndex + 1, endIndex);
			}
		}
	}
}
