/*
 * Long version of the summed hook list, combining hook changes with long addition and subtraction.
 */
namespace Belsavel.Core
{
    public class SummatedLongHookList<TObject> : SummatedHookList<TObject, long>
    {
        protected override long Sum(long a, long b)
        {
            return a + b;
        }

        protected override long Subtract(long a, long b)
        {
            return a - b;
        }
    }
}
