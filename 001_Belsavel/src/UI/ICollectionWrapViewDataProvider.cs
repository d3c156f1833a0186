/*
 * Data for a wrapping collection: the allocated element count and the starting element index.
 */
namespace Belsavel.UI
{
    public interface ICollectionWrapViewDataProvider
    {
        int GetAllocatedElementsCount();
        int GetStartingElementIndex();
    }
}
