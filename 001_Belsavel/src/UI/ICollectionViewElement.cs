/*
 * A collection view element with a readable and settable index.
 */
namespace Belsavel.UI
{
    public interface ICollectionViewElement
    {
        int Index { get; set; }
    }
}
