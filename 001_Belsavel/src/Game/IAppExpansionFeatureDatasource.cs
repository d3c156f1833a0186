/*
 * Expansion data source that can also give the quest tied to an expansion.
 */
using Belsavel.Expansion;
using Belsavel.Quests;

namespace Belsavel.Game
{
    public interface IAppExpansionFeatureDatasource : IExpansionFeatureDatasource
    {
        IQuest QuestForExpansion(int expansionId);
    }
}
