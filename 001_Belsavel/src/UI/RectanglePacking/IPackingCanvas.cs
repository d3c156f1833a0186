namespace Belsavel.UI.RectanglePacking
{
	public interface IPackingCanvas
	{
		int Width { get; }
		/// <summary>
		/// Max sizes cap how far the canvas may grow.
		/// </summary>
		int MaxWidth { get; set; }
		int Height { get; }
		int MaxHeight { get; set;}

		/// <summary>
		/// Sets the width and height of the canvas. This canvas instance will still use
		/// any previously specified max dimensions. Better known as "reset".
		/// </summary>
		/// <param name="canvasWidth">Canvas width.</param>
		/// <param name="canvasHeight">Canvas height.</param>
		void SetCanvasDimensions (int canvasWidth, int canvasHeight);

		/// <summary>
		/// Tries to add a single rectangle to the packing canvas.
		/// </summary>
		/// <returns>True if the rectangle was added, false if not.</returns>
		/// <param name="rectangleWidth">Rectangle width.</param>
		/// <param name="rectangleHeight">Rectangle height.</param>
		/// <param name="rectangleXOffset">Rectangle x offset.</param>
		/// <param name="rectangleYOffset">Rectangle y offset.</param>
		bool AddRectangle (int rectangleWidth, int rectangleHeight, out int rectangleXOffset, out int rectangleYOffset,
			out int lowestFreeHeightDeficit);
	}
}
