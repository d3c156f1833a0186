using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Extension methods to make accessing some fields of BoardMessage easier for client code.
    /// </summary>
    public static class BoardMessageExtensions
    {
        /// <summary>
        /// Returns the board position to be used by client code.
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="boardMessage">Board message.</param>
        public static Vector3 GetPosition(this BoardMessage boardMessage)
        {
            // Board messages keep only x and z, so the client position always has y = 0.
            return CellBoardExtensions.ServerToClientVector(boardMessage.x, 0, boardMessage.z);
        }

        /// <summary>
        /// return cell id to ICellMessage map.
        /// </summary>
        /// <returns>The cells by id.</returns>
        /// <param name="boardMessage">Board message.</param>
        public static Dictionary<ulong, ICellMessage> GetCellsAsDictionary(this BoardMessage boardMessage)
        {
            // An empty dictionary is treated as not built yet, so a board without cells rebuilds
            // it on every lookup.
            if (boardMessage._cellIdToCellDict.IsEmpty()) {
                boardMessage.ReconstructCellDictionary();
            }

            return boardMessage._cellIdToCellDict;
        }

        /// <summary>
        /// Reconstructs the dictionary of local cell id (ulong) points to ICellMessages.
        /// </summary>
        /// <param name="boardMessage">Board message.</param>
        public static void ReconstructCellDictionary(this BoardMessage boardMessage)
        {
            // run this anytime the cell list is modified so we can look up a cell message by its game object
            boardMessage._cellIdToCellDict.Clear();

            if (boardMessage.cells == null) {
                return;
            }

            // A later cell with the same id replaces the earlier one in the dictionary.
            for (int i = 0; i < boardMessage.cells.Count; i++) {
                // Each entry is cast to ICellMessage before its BaseCell is read.
                ICellMessage cellMessage = boardMessage.cells[i] as ICellMessage;
                boardMessage._cellIdToCellDict[cellMessage.BaseCell.cellId] = cellMessage;
            }
        }

        /// <summary>
        /// Returns the cell message for a cell we've spawned, if it exists or null if not. 
        /// </summary>
        /// <param name="boardMessage">Board message.</param>
        /// <param name="cellId">Cell id.</param> 
        public static ICellMessage GetCellById(this BoardMessage boardMessage, ulong cellId)
        {
            // Null when the id is not present.
            return boardMessage.GetCellsAsDictionary().GetValueOrDefault(cellId);
        }

        /// <summary>
        /// Adds a cell that is already instantiated (not to be respawned by the board).
        /// </summary>
        /// <param name="cellMessage">Cell message.</param>
        public static void AddCell(this BoardMessage boardMessage, ICellMessage cellMessage)
        {
            // A null message is dropped, so nothing is added to the list or the dictionary.
            if (cellMessage == null) {
                return;
            }

            // The list and the dictionary are updated together so lookups need no rebuild.
            boardMessage.cells.Add(cellMessage);
            boardMessage._cellIdToCellDict[cellMessage.BaseCell.cellId] = cellMessage;
        }

        /// <summary>
        /// removes a cell with a given cell id.  This should only be done
        /// if the board is not real boarded
        /// </summary>
        /// <param name="cellId">Cell id.</param>
        public static void RemoveCell(this BoardMessage boardMessage, ulong cellId)
        {
            var cell = boardMessage.GetCellById(cellId);
            if (cell == null) {
                return;
            }

            // The same message object is removed from both the list and the dictionary.
            boardMessage.cells.Remove(cell);
            boardMessage._cellIdToCellDict.Remove(cellId);
        }
    }
}
