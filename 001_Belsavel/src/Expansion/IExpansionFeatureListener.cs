/*
 * Starts an expansion, reporting whether it began, and finishes one with a ground tile ID.
 */
using Belsavel.CellBoard;

namespace Belsavel.Expansion
{
    public interface IExpansionFeatureListener
    {
        bool StartUserExpansion(int expansionId);
        void FinishUserExpansion(int expansionId, int groundTileId);
    }
}
