/*
 * Exposes the BaseWorldEvent behind a world event model.
 */
namespace Belsavel.WorldEvent
{
	public interface IWorldEventModel
	{
		BaseWorldEvent BaseWorldEvent { get; }
	}
}
