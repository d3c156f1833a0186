namespace Belsavel.CellBoard
{
    /// <summary>
    /// The "Board" model as the board code reads it: every cell through ICellMessage, whichever
    /// message type the game stores. AppBoard reads the same entry with the game's cell type.
    /// </summary>
    public class SharedBoard : Board<ICellMessage, SharedBoard>
    {
    }
}
