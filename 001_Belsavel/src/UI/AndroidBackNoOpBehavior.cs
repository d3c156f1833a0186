/*
 * Swallows back-key presses while this object exists by pushing an empty handler onto the stack,
 * so handlers beneath it do not run.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public class AndroidBackNoOpBehavior : MonoBehaviour
	{
		void Start ()
		{
			Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack += NoOp;
		}
	
		void NoOp ()
		{
		}

		void OnDestroy ()
		{
			if (Singleton<AndroidBackButtonManager>.Instance != null) {
				Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack -= NoOp;
			}
		}
	}
}
