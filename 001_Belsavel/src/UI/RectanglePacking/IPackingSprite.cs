/*
 * Packing result: width, height and area, plus the list of packed rectangles and a method that
 * adds one.
 */
using System.Collections.Generic;

namespace Belsavel.UI.RectanglePacking
{
	public interface IPackingSprite
	{
		int Width {
			get;
		}

		int Height {
			get;
		}

		int Area {
			get;
		}

		List<IPackedRectangle> PackedRectangles {
			get;
		}

		void AddPackedRectangle (IPackedRectangle rectangle);
	}
}
