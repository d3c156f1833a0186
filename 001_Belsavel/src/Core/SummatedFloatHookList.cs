/*
 * Float version of the summed hook list; hook changes combine by plain float addition and
 * subtraction.
 */
namespace Belsavel.Core
{
    public class SummatedFloatHookList<TObject> : SummatedHookList<TObject, float>
    {
        protected override float Sum(float a, float b)
        {
            return a + b;
        }

        protected override float Subtract(float a, float b)
        {
            return a - b;
        }
    }
}
