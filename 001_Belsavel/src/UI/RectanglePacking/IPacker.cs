/*
 * Packs rectangles into a TSprite, which must be a class implementing IPackingSprite with a
 * parameterless constructor.
 */
using System.Collections.Generic;

namespace Belsavel.UI.RectanglePacking
{
	public interface IPacker <TSprite> where TSprite : class, IPackingSprite, new()
	{
		TSprite PackRectangles(IEnumerable<IPackedRectangle> rectangles);
	}
}
