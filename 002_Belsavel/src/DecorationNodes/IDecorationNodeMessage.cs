namespace Belsavel.DecorationNodes
{
    public interface IDecorationNodeMessage
    {
    }
}
