namespace Belsavel.CellBoard
{
    /// <summary>
    /// Storage types are numbers the server assigns (BoardStorageTypeMap); 0 is the type of items
    /// no storage takes.
    /// </summary>
    public enum BoardStorageType
    {
        None = 0
    }
}
