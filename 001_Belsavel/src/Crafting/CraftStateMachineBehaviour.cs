/*
 * Base for crafting animator states; each holds the CraftCellBehaviour it is bound to and reaches
 * the cell and its pivot through it.
 */
using Belsavel.CellBoard;
using Belsavel.Core.AppConstants;
using UnityEngine;

namespace Belsavel.Crafting
{
	public abstract class CraftStateMachineBehaviour : StateMachineBehaviour
	{
		public CraftCellBehaviour CraftCellBehaviour { get; set; }

		public Cell Cell
		{
			// Looked up with GetComponent on every access, and CraftCellBehaviour must be set
			// before this is read.
			get { return CraftCellBehaviour.GetComponent<Cell>(); }
		}

		public Transform CellCenter
		{
			get { return Cell.pivot; }
		}
	}
}
