namespace Belsavel.CellBoard
{
    /// <summary>
    /// A board cell as the board code reads it: the plain CellMessage, whichever message carries
    /// it.
    /// </summary>
    public interface ICellMessage
    {
        CellMessage BaseCell { get; }
    }
}
