namespace Belsavel.UI
{
	/// <summary>
	/// Marks an object that takes view events; the event interfaces that extend it say which
	/// (ViewEventSubscriptionManager files the subscriber under each one it implements).
	/// </summary>
	public interface IViewEventSubscriber
	{
	}
}
