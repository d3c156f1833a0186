namespace Belsavel.Core.ChangeEvents
{
    /// <summary>
    /// A change event on one board cell: its header and the cell's id, in CellChangeEventMessage.
    /// </summary>
    public interface ICellChangeEvent : IChangeEvent
    {
        CellChangeEventMessage CellChangeEventMessage { get; }
    }
}
