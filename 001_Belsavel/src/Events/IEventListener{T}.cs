/*
 * Listener attached through IEventListenerBase that receives events already typed as T.
 */
namespace Belsavel.Events
{
    public interface IEventListener<T> : IEventListenerBase
    {
        void OnEventReceived(T eventReceived);
    }
}
