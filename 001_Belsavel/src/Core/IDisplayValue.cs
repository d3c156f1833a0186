/*
 * A value whose shown amount can differ from the actual one by a temporary adjustment, with a
 * change event.
 */
using System;

namespace Belsavel.Core
{
    public interface IDisplayValue<T>
    {
        event Action<bool> OnValueChanged;
        T GetActualValue();
        T GetDisplayValue();
        void Cleanup();
        void ClearAdjustment();
        void AdjustDisplayValue (T adjustment);
    }
}
