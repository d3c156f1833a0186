/*
 * Read-only status of an asynchronous request: error text, finished flag, and progress.
 */
namespace Belsavel.Core
{
    public interface IAsyncRequest
    {
        string Error { get; }
        bool IsFinished { get; }
        float Progress { get; }
    }
}
