/*
 * Base for the repair order set cell states. Entering a state shows the subclass's call-to-action
 * when its name is not empty, leaving the state hides it, and tapping it acts like selecting the
 * object. RepairOrderSetBehaviour must be set before a state is entered.
 */
using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
	public abstract class RepairOrderSetStateMachineBehaviour : SelectableObjectStateMachineBehaviour, ICTATap
	{
		public AppRepairOrderSetCellBehaviour RepairOrderSetBehaviour { get; set; }

		protected abstract string CTAStateName { get; }

		protected override void SetupState ()
		{
			base.SetupState ();
			if (!string.IsNullOrEmpty (CTAStateName))
			{
				RepairOrderSetBehaviour.ShowCTA (CTAStateName, this);
			}
		}

		protected override void CleanupState ()
		{
			base.CleanupState ();
			RepairOrderSetBehaviour.HideCTA ();
		}

		public void OnCTATap ()
		{
			OnObjectSelected ();
		}
	}
}
