/*
 * Callbacks for an object being stored for later and then taken back into use.
 */
namespace Belsavel.Core
{
    public interface IRecyclable
    {
        void OnReuse();

        void OnStore();
    }
}
