using Belsavel.CellBoard;

namespace Belsavel.Game
{
    /// <summary>
    /// What the criteria of a progression hint read: the city hall level, when the hint was last
    /// seen, population and mastery star progress, the active quests and the items on the board.
    /// </summary>
    public interface IProgressionHintDatasource : ICityHallLevelDatasource, ILastSeenTimeDatasource, IPopulationMasteryStarDatasource, IQuestActiveDatasource, ICellBoardUtils
    {
    }
}
