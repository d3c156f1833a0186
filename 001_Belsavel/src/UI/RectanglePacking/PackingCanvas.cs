using System.Collections.Generic;

namespace Belsavel.UI.RectanglePacking
{
	/// <summary>
	/// Places rectangles bottom-left first along a skyline: the top edge of what is placed, from
	/// left to right. Each rectangle goes where its bottom is lowest, leftmost on a tie. The max
	/// dimensions start as the dimensions the canvas is made with.
	/// </summary>
	public class PackingCanvas : IPackingCanvas
	{
		// Skyline segments from left to right: each starts at x, spans width and has its top at y.
		private struct Segment
		{
			public int x;
			public int width;
			public int y;
		}

		private readonly List<Segment> _skyline = new List<Segment>();

		public PackingCanvas(int canvasWidth, int canvasHeight)
		{
			MaxWidth = canvasWidth;
			MaxHeight = canvasHeight;
			SetCanvasDimensions(canvasWidth, canvasHeight);
		}

		public int Width { get; private set; }

		public int MaxWidth { get; set; }

		public int Height { get; private set; }

		public int MaxHeight { get; set; }

		public void SetCanvasDimensions(int canvasWidth, int canvasHeight)
		{
			Width = canvasWidth;
			Height = canvasHeight;
			_skyline.Clear();
			_skyline.Add(new Segment { x = 0, width = canvasWidth, y = 0 });
		}

		/// <summary>
		/// When the rectangle does not fit, lowestFreeHeightDeficit tells how much taller the
		/// canvas would have to be for it to fit at its best place; when it is wider than the
		/// canvas, that is int.MaxValue.
		/// </summary>
		public bool AddRectangle(int rectangleWidth, int rectangleHeight, out int rectangleXOffset, out int rectangleYOffset,
			out int lowestFreeHeightDeficit)
		{
			rectangleXOffset = 0;
			rectangleYOffset = 0;
			lowestFreeHeightDeficit = int.MaxValue;

			int bestIndex = -1;
			int bestY = int.MaxValue;
			for (int i = 0; i < _skyline.Count; i++)
			{
				int y;
				if (FitsAt(i, rectangleWidth, out y) && y < bestY)
				{
					bestIndex = i;
					bestY = y;
				}
			}

			if (bestIndex < 0)
			{
				return false;
			}

			if (bestY + rectangleHeight > Height)
			{
				lowestFreeHeightDeficit = bestY + rectangleHeight - Height;
				return false;
			}

			rectangleXOffset = _skyline[bestIndex].x;
			rectangleYOffset = bestY;
			lowestFreeHeightDeficit = 0;
			Raise(bestIndex, rectangleWidth, bestY + rectangleHeight);
			return true;
		}

		// The rectangle starts at segment index and rests on the highest segment it spans.
		private bool FitsAt(int index, int rectangleWidth, out int y)
		{
			y = 0;
			int x = _skyline[index].x;
			if (x + rectangleWidth > Width)
			{
				return false;
			}

			int widthLeft = rectangleWidth;
			for (int i = index; widthLeft > 0; i++)
			{
				if (_skyline[i].y > y)
				{
					y = _skyline[i].y;
				}
				widthLeft -= _skyline[i].width;
			}
			return true;
		}

		// Replaces the skyline under the placed rectangle with one segment at its top.
		private void Raise(int index, int rectangleWidth, int top)
		{
			int x = _skyline[index].x;
			int right = x + rectangleWidth;

			while (index < _skyline.Count && _skyline[index].x + _skyline[index].width <= right)
			{
				_skyline.RemoveAt(index);
			}

			if (index < _skyline.Count && _skyline[index].x < right)
			{
				Segment rest = _skyline[index];
				rest.width -= right - rest.x;
				rest.x = right;
				_skyline[index] = rest;
			}

			_skyline.Insert(index, new Segment { x = x, width = rectangleWidth, y = top });
		}
	}
}
