/*
 * A hook list whose Apply ignores every added hook and returns baseValue unchanged.
 */
namespace Belsavel.Core
{
    public class NullHookList<TObject, TProperty> : HookList<TObject, TProperty>
    {
        public override TProperty Apply(TObject target, TProperty baseValue)
        {
            return baseValue;
        }
    }
}
