/*
 * Lets a type expose its underlying ExpansionMessage through one read-only property.
 */
namespace Belsavel.CellBoard
{
    public interface IExpansionMessage
    {
        ExpansionMessage BaseExpansion { get; }
    }
}
