/*
 * Packed rectangle with a fixed integer size, a settable position, a write-only canvas, and a
 * repack notification.
 */
using Belsavel.Core;

namespace Belsavel.UI.RectanglePacking
{
	public interface IPackedRectangle
	{
		IntVector2 Size { get;}
		IntVector2 Position {
			get;
			set;
		}

		IPackingCanvas Canvas {set;}

		void OnRepackingComplete ();
	}
}
