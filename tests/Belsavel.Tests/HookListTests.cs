/*
 * Checks that SummatedIntHookList combines its hooks by adding each hook's difference from the
 * base value.
 */
using Belsavel.Core;
using Xunit;

namespace Belsavel.Tests
{
    public class HookListTests
    {
        class FixedHook : IHook<object, int>
        {
            readonly int _value;
            public FixedHook(int value) { _value = value; }
            public int GetValue(object target, int baseValue) { return _value; }
        }

        [Fact]
        public void SummatedHooksAddTheirDifferencesFromTheBase()
        {
            var hooks = new SummatedIntHookList<object>();
            Assert.Equal(10, hooks.Apply(null, 10));
            hooks.AddHook(new FixedHook(12));
            hooks.AddHook(new FixedHook(7));
            // From base 10, the hooks returning 12 and 7 add +2 and -3, which gives 9.
            Assert.Equal(9, hooks.Apply(null, 10));
        }
    }
}
