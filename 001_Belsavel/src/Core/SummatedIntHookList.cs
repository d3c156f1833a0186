/*
 * Int version of the summed hook list, combining hook changes with int addition and subtraction.
 */
namespace Belsavel.Core
{
    public class SummatedIntHookList<TObject> : SummatedHookList<TObject, int>
    {
        protected override int Sum(int a, int b)
        {
            return a + b;
        }

        protected override int Subtract(int a, int b)
        {
            return a - b;
        }
    }
}
