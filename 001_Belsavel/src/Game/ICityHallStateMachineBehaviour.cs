/*
 * State machine behaviour that is given, and exposes, its city hall cell behaviour.
 */
namespace Belsavel.Game
{
    public interface ICityHallStateMachineBehaviour
    {
        CityHallCellBehaviour CityHallBehaviour { get; set; }
    }
}
