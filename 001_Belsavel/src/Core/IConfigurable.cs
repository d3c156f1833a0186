/*
 * Anything that can be configured by passing it a data object of type T.
 */
namespace Belsavel.Core
{
    public interface IConfigurable<T>
    {
        void Configure(T data);
    }
}
