/*
 * The locked state shows no call-to-action because its default name is empty. Selecting the cell
 * clears the selection and at once opens the info view for that cell, with its flag set to true.
 */
using UnityEngine;

using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class RepairOrderSetLockedStateMachineBehaviour : RepairOrderSetStateMachineBehaviour
	{
		[SerializeField]
		string _ctaStateName = string.Empty;

		protected override string CTAStateName
		{
			get { return _ctaStateName; }
		}

		protected override void OnObjectSelected ()
		{
			SelectionManager.Instance.Deselect ();
			var view = new RepairOrderSetInfoViewController (RepairOrderSetBehaviour.Cell, true);
			RepairOrderSetInfoViewController.Present (view, ViewPresentation.Immediate);
		}
	}
}
