/*
 * Parameterless callback for a RectTransform dimensions change.
 */
namespace Belsavel.UI
{
	public delegate void OnRectTransformDimensionsChangeDelegate();
}
