/*
 * Single-method contract for objects that react to an OnCTATap call.
 */
namespace Belsavel.CellBoard
{
    public interface ICTATap
    {
        void OnCTATap();
    }
}
