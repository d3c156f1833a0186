/*
 * A hook that leaves the value untouched, returning baseValue for any target.
 */
namespace Belsavel.Core
{
    public class NullHook<TObject, TProperty> : IHook<TObject, TProperty>
    {
        public TProperty GetValue(TObject target, TProperty baseValue)
        {
            return baseValue;
        }
    }
}
