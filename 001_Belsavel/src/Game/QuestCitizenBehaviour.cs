/*
 * Citizen type with no members of its own; all behaviour is inherited.
 */
using Belsavel.CellBoard.NPCs;

namespace Belsavel.Game
{
    public class QuestCitizenBehaviour : CitizenBehaviour
    {
    }
}
