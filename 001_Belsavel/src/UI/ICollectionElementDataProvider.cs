/*
 * Generic accessor that returns the ElementDataType data for an element index.
 */
namespace Belsavel.UI
{
    public interface ICollectionElementDataProvider<ElementDataType>
    {
        ElementDataType GetElementData(int index);
    }
}
