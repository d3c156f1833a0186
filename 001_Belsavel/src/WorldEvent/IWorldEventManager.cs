/*
 * Holds the active world event model, checks a world event id, and buys world event resources.
 */
namespace Belsavel.WorldEvent
{
	public interface IWorldEventManager
	{
		IWorldEventModel ActiveWorldEvent { get; set; }
        bool IsWorldEventActive(int worldEventId);
        bool BuyWorldEventResource(bool isBuyThreshold);
	}
}
