using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;

namespace Belsavel.UI.RectanglePacking
{
	/// <summary>
	/// Packs rectangles onto a canvas, tallest first. When one does not fit, the canvas is made
	/// taller by what it lacked, up to its max height, and the packing starts over.
	/// </summary>
	public class RectanglePacker<TSprite> : IPacker<TSprite> where TSprite : class, IPackingSprite, new()
	{
		private readonly IPackingCanvas _canvas;

		public RectanglePacker(IPackingCanvas canvas)
		{
			_canvas = canvas;
		}

		/// <summary>
		/// Null when the rectangles do not fit the canvas at its max height; then none of them is
		/// moved.
		/// </summary>
		public TSprite PackRectangles(IEnumerable<IPackedRectangle> rectangles)
		{
			// Stable: equal heights keep their order.
			List<IPackedRectangle> ordered = rectangles.OrderByDescending(rectangle => rectangle.Size.y).ToList();

			var positions = new IntVector2[ordered.Count];
			int canvasHeight = _canvas.Height;
			while (true)
			{
				_canvas.SetCanvasDimensions(_canvas.Width, canvasHeight);

				int deficit = 0;
				for (int i = 0; i < ordered.Count && deficit == 0; i++)
				{
					IntVector2 size = ordered[i].Size;
					int x, y;
					if (_canvas.AddRectangle(size.x, size.y, out x, out y, out deficit))
					{
						positions[i] = IntVector2.Of(x, y);
					}
				}

				if (deficit == 0)
				{
					break;
				}

				if (deficit == int.MaxValue || canvasHeight + deficit > _canvas.MaxHeight)
				{
					return null;
				}
				canvasHeight += deficit;
			}

			var sprite = new TSprite();
			for (int i = 0; i < ordered.Count; i++)
			{
				ordered[i].Canvas = _canvas;
				ordered[i].Position = positions[i];
				sprite.AddPackedRectangle(ordered[i]);
			}

			for (int i = 0; i < ordered.Count; i++)
			{
				ordered[i].OnRepackingComplete();
			}

			return sprite;
		}
	}
}
