using Belsavel.CellBoard;

namespace Belsavel.Game
{
    /// <summary>
    /// What the criteria of a citizen's response read: the city hall level, when the response was
    /// last seen, population and mastery star progress, the active quests and the items on the
    /// board.
    /// </summary>
    public interface ICitizenResponseDatasource : ICityHallLevelDatasource, ILastSeenTimeDatasource, IPopulationMasteryStarDatasource, IQuestActiveDatasource, ICellBoardUtils
    {
    }
}
