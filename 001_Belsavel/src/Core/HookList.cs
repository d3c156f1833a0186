/*
 * Base for an ordered list of hooks that each adjust a property value; subclasses decide in Apply
 * how the hooks' results combine.
 */
using System.Collections.Generic;

namespace Belsavel.Core
{
    public abstract class HookList<TObject, TProperty>
    {
        protected List<IHook<TObject, TProperty>> _hooks = new List<IHook<TObject, TProperty>>();
        public void AddHook(IHook<TObject, TProperty> hook)
        {
            _hooks.Add(hook);
        }
        public abstract TProperty Apply(TObject target, TProperty baseValue);
    }
}
