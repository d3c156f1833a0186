/*
 * Builds a move-cell message from a cell's state after the move: its id, its server x and z, and
 * its y rotation rounded to whole degrees.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
	public static class MoveCellChangeEventMessageExtensions
	{
		public static MoveCellChangeEventMessage MakeWithMessage(CellMessage cellMessageAfterMove)
		{

			var retVal = new MoveCellChangeEventMessage(cellMessageAfterMove.cellId, cellMessageAfterMove.ServerX, cellMessageAfterMove.ServerZ);
			retVal.targetRotation = Mathf.RoundToInt(cellMessageAfterMove.GetRotation().eulerAngles.y);
			return retVal;
		}
	}
}
