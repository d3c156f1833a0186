namespace Belsavel.CellBoard
{
    /// <summary>
    /// The "Expansions" model as the board code reads it, through IExpansionMessage. AppExpansionList
    /// reads the same entry with the game's expansion type.
    /// </summary>
    public class SharedExpansionList : ExpansionList<IExpansionMessage, SharedExpansionList>
    {
    }
}
