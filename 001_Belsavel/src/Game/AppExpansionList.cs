/*
 * Expansion list typed to app expansion messages, adding no members.
 */
using Belsavel.CellBoard;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class AppExpansionList : ExpansionList<AppExpansionMessage, AppExpansionList>
    {
    }
}
