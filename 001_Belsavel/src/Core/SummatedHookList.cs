/*
 * Combines hooks additively: each hook sees the same baseValue, and only its change from that
 * value counts.
 */
namespace Belsavel.Core
{
    public abstract class SummatedHookList<TObject, TProperty> : HookList<TObject, TProperty>
    {
        public override TProperty Apply(TObject target, TProperty baseValue)
        {
            // The changes are summed and added to baseValue once. For example, a base of 10 with
            // hooks returning 12 and 7 gives +2 and -3, so the result is 9. With no hooks the
            // result is baseValue.
            TProperty total = default(TProperty);
            for(int i = 0; i < _hooks.Count; i ++)
            {
                TProperty temp = _hooks[i].GetValue(target, baseValue);
                TProperty differential = Subtract(temp, baseValue);
                total = Sum(total, differential);
            }
            return Sum(baseValue, total);
        }

        protected abstract TProperty Sum(TProperty a, TProperty b);
        protected abstract TProperty Subtract(TProperty a, TProperty b);
    }
}
