/*
 * In the idle state, selecting the repair order set cell clears the selection and at once opens
 * the order set view for that cell's id, with the RepairOrderSetIdle call-to-action shown
 * meanwhile.
 */
using UnityEngine;

using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class RepairOrderSetIdleStateMachineBehaviour : RepairOrderSetStateMachineBehaviour
	{
		[SerializeField]
		string _ctaStateName = "RepairOrderSetIdle";

		protected override string CTAStateName
		{
			get { return _ctaStateName; }
		}

		protected override void OnObjectSelected ()
		{
			SelectionManager.Instance.Deselect ();
			var view = new RepairOrderSetViewController (RepairOrderSetBehaviour.Cell.CellId);
			RepairOrderSetViewController.Present (view, ViewPresentation.Immediate);
		}
	}
}
