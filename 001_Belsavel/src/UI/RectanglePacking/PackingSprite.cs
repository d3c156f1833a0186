using System.Collections.Generic;

namespace Belsavel.UI.RectanglePacking
{
	/// <summary>
	/// The rectangles of one packing; its size is the extent they cover from the canvas corner.
	/// </summary>
	public class PackingSprite : IPackingSprite
	{
		private readonly List<IPackedRectangle> _packedRectangles = new List<IPackedRectangle>();

		public int Width { get; private set; }

		public int Height { get; private set; }

		public int Area
		{
			get { return Width * Height; }
		}

		public List<IPackedRectangle> PackedRectangles
		{
			get { return _packedRectangles; }
		}

		public void AddPackedRectangle(IPackedRectangle rectangle)
		{
			_packedRectangles.Add(rectangle);

			if (rectangle.Position.x + rectangle.Size.x > Width)
			{
				Width = rectangle.Position.x + rectangle.Size.x;
			}
			if (rectangle.Position.y + rectangle.Size.y > Height)
			{
				Height = rectangle.Position.y + rectangle.Size.y;
			}
		}
	}
}
