/*
 * Moves to an index; the padding defaults to zero and the animated flag to false.
 */
namespace Belsavel.UI
{
    public interface ICollectionSpatialHandler
    {
		void MoveToIndex(int index, float horizontalPadding = 0.0f, float verticalPadding = 0.0f, bool animated=false);
    }
}
