/*
 * Lays out table cells left to right and picks the visible columns from the horizontal scroll
 * offset. Two filler elements pad the content on either side of those columns. Column right edges
 * are kept as lazily extended prefix sums of cell widths, and a binary search over them maps an x
 * offset to a column.
 */
using UnityEngine.SocialPlatforms;

namespace Belsavel.UI
{
	using System.Linq;
	using Belsavel.Core;
	using UnityEngine;
	using UnityEngine.UI;
	
	public class HorizontalTableView : TableViewBase
	{
		public float ScrollX {
			get {
				return _scrollX;
			}

			set {
				if (IsEmpty) {
					return;
				}

				// The upper bound is the right edge of the last column, which is the total content
				// width. The clamped value is also pushed to the ScrollRect as a normalized
				// position.
				value = Mathf.Clamp(value, 0, GetScrollXForIndex(_cellSizes.Length - 1, above: true));
				if (_scrollX != value) {
					_scrollX = value;
					_requiresRefresh = true;

					float percentage = value / ScrollableWidth;
					_scrollRect.horizontalNormalizedPosition = percentage;
				}
			}
		}

		/// <summary>
		/// With above true this returns the column's right edge (the cumulative width through it);
		/// otherwise it returns the left edge. Missing data or an out-of-range index gives 0. It
		/// reads the cached sums without extending them.
		/// </summary>
		public float GetScrollXForIndex(int index, bool above) {
			if (_cumulativeCellWidths == null || _cumulativeCellWidths.Length <= index || _cellSizes == null || _cellSizes.Length <= index) {
				return 0;
			}

			float scrollX = _cumulativeCellWidths[index];
			if (!above) {
				scrollX -= _cellSizes[index].x;
			}

			return scrollX;
		}


		private LayoutElement _leftScrollRectDynamicFiller;
		private LayoutElement _rightScrollRectDynamicFiller;

		protected override void Awake()
		{
			base.Awake();

			_leftScrollRectDynamicFiller = CreateEmptyScrollRectDynamicFillerElement("LeftScrollRectDynamicFiller");
			_leftScrollRectDynamicFiller.transform.SetParent(this._scrollRect.content, false);

			_rightScrollRectDynamicFiller = CreateEmptyScrollRectDynamicFillerElement("RightScrollRectDynamicFiller");
			_rightScrollRectDynamicFiller.transform.SetParent(this._scrollRect.content, false);
		}

		protected override void UpdateScrollRectDynamicFillerElements()
		{
			// Example: widths of 100, a visible range of 3..6 and a content width of 1000 give a
			// left filler of 300 and a right filler of 1000 - 700 = 300.
			float totalWidth = 0;
			for (int i = 0; i < _visibleCellRange.from; ++i) {
				totalWidth += _cellSizes[i].x;
			}

			_leftScrollRectDynamicFiller.preferredWidth = totalWidth;

			for (int i = _visibleCellRange.from; i <= _visibleCellRange.Last(); ++i) {
				totalWidth += _cellSizes[i].x;
			}

			float fillerWidth = _scrollRect.content.rect.width - totalWidth;
			_rightScrollRectDynamicFiller.preferredWidth = fillerWidth;
		}

		protected override Range CalculateCurrentVisibleCellRange()
		{
			float xFrom = this._scrollX;
			// The table's own width spans the window. Example: widths of 100, a scroll of 150 and
			// a width of 300 find columns 1 and 4, which gives Range(1, 4).
			float xTo = this._scrollX + (transform as RectTransform).rect.width;

			int from = this.FindIndexOfColumnAtX(xFrom);
			int to = this.FindIndexOfColumnAtX(xTo);

			return new Range(from, to - from + 1);
		}

		protected override float CalculateContentWidthToIndex(int index)
		{
			float totalWidth = this._cleanCumulativeIndex >= 0 ? this._cumulativeCellWidths[this._cleanCumulativeIndex] : 0;
			while (this._cleanCumulativeIndex < index) {
				this._cleanCumulativeIndex++;
				this._cumulativeCellWidths[this._cleanCumulativeIndex] = this._cellSizes[this._cleanCumulativeIndex].x + totalWidth;
				totalWidth = this._cumulativeCellWidths[this._cleanCumulativeIndex];
			}

			return this._cumulativeCellWidths[index];
		}

		protected override float CalculateContentHeightToIndex(int index)
		{
			return TableContentHeight;
		}

		private int FindIndexOfColumnAtX(float x)
		{
			return FindIndexOfColumnAtX(x, 0, _cumulativeCellWidths.Length - 1);
		}

		/// <summary>
		/// Finds the lowest column whose right edge is at or past x, so an x beyond the content
		/// yields the last column. Each probe extends the prefix sums as needed.
		/// </summary>
		private int FindIndexOfColumnAtX(float x, int startIndex, int endIndex)
		{
			if (startIndex >= endIndex) {
				return startIndex;
			}

			int middleIndex = (startIndex + endIndex) / 2;
			float contentWidthToMiddleIndex = CalculateContentWidthToIndex(middleIndex);

			if (contentWidthToMiddleIndex >= x) {
				return FindIndexOfColumnAtX(x, startIndex, middleIndex);
			} else {
				return FindIndexOfColumnAtX(x, middleIndex + 1, endIndex);
			}
		}
	}
}
