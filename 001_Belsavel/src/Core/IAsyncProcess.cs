/*
 * A process begun with Start that reports completion through the OnComplete event.
 */
namespace Belsavel.Core
{
    public interface IAsyncProcess
    {
        event AsyncProcessor.OnCompleteAction OnComplete;

        void Start();
    }
}
