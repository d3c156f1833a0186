/*
 * Stores the user's expansions: how many there are, lookup by expansion ID, and adding one.
 */
using Belsavel.CellBoard;

namespace Belsavel.Expansion
{
    public interface IExpansionFeatureDatasource
    {
        int NumUserExpansions();
        UserExpansionMessage UserExpansion(int expansionId);
        void AddUserExpansion(UserExpansionMessage expansion);
    }
}
