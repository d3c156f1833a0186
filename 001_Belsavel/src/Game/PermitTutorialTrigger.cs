using System;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// Sits on the dialog that shows an earned permit; when the dialog reaches the permit it tells
	/// the listeners, which start the permit tutorial.
	/// </summary>
	public class PermitTutorialTrigger : MonoBehaviour
	{
		public static event Action PermitEarnedDialogShown = delegate { };

		public void TriggerTutorial(GameObject dialog)
		{
			PermitEarnedDialogShown();
		}
	}
}
