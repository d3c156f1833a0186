/*
 * Exposes a single contained object of type T.
 */
namespace Belsavel.OrderEntityComponentSystem
{
    public interface IContainer<T>
    {
        T GetContainedObject();
    }
}
