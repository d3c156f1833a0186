namespace Belsavel.Core
{
    /// <summary>
    /// Holds the callback type that asynchronous processes raise when they end.
    /// </summary>
    public class AsyncProcessor
    {
        public delegate void OnCompleteAction(IAsyncProcess process);
    }
}
