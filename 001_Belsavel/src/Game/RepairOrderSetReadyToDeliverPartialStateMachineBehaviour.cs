/*
 * In the partial ready-to-deliver state, selecting the cell clears the selection and at once opens
 * the order set view for its cell id, with the matching call-to-action shown.
 */
using UnityEngine;

using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class RepairOrderSetReadyToDeliverPartialStateMachineBehaviour : RepairOrderSetStateMachineBehaviour
	{
		[SerializeField]
		string _ctaStateName = "RepairOrderSetReadyToDeliverPartial";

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
