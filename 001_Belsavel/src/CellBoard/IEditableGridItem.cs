namespace Belsavel.CellBoard
{
    /// <summary>
    /// An editable item that takes up slots on a grid: board cells and wall decorations.
    /// </summary>
    public interface IEditableGridItem : IEditableItem, IGridObject
    {
    }
}
