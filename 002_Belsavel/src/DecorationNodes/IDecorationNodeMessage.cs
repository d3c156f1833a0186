namespace Belsavel.DecorationNodes
{
    /// <summary>
    /// A decoration node as the decoration code reads it: the plain DecorationNodeMessage,
    /// whichever message carries it.
    /// </summary>
    public interface IDecorationNodeMessage
    {
        DecorationNodeMessage BaseDecorationNode { get; }
    }
}
