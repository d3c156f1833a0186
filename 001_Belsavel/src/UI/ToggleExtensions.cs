/*
 * SetIsOn clears one static flag, shared by all toggles, while it sets isOn, so WasTouched returns
 * false inside any change handlers that assignment triggers.
 */
using UnityEngine.UI;

namespace Belsavel.UI
{
	public static class ToggleExtensions
	{
        static bool wasTouched = true;

		public static void SetIsOn(this Toggle toggle, bool isOn)
        {
            wasTouched = false;
			toggle.isOn = isOn;
            wasTouched = true;
		}

        public static bool WasTouched(this Toggle toggle)
        {
            return wasTouched;
        }

	}
}
