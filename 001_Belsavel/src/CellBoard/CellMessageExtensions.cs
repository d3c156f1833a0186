using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Extension methods to make accessing some fields of CellMessages easier for client code.
    /// </summary>
    public static class CellMessageExtensions
    {
        /// <summary>
        /// Returns the cell position to be used by client code.
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="message">Message.</param>
        public static Vector3 GetPosition(this CellMessage message)
        {
            // Only x and z are stored for a cell; y is always 0.
            return CellBoardExtensions.ServerToClientVector(message.x, 0, message.z);
        }

        /// <summary>
        /// Sets the cell position.
        /// 
        /// The client uniformly converts vars as we grab and use them.  Since we have
        /// to translate the way the server wants it, we have a bit of an asymmetry here.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="position">Position.</param>
        public static void SetPosition(this CellMessage message, Vector3 position)
        {
            // Converted to server space first, then rounded to whole server units; for example 3.6
            // becomes 4 and 2.5 becomes 2 (rounded to even).
            Vector3 temp = CellBoardExtensions.ClientToServerVector(position);
            message.x = Mathf.RoundToInt(temp.x);
            message.z = Mathf.RoundToInt(temp.z);
        }

        /// <summary>
        /// Returns the cell rotation to be used by client code.
        /// </summary>
        /// <returns>The rotation.</returns>
        /// <param name="message">Message.</param>
        public static Quaternion GetRotation(this CellMessage message)
        {
            return CellBoardExtensions.ServerToClientRotation(message.rotation);
        }

        /// <summary>
        /// Sets the cell rotation.
        /// 
        /// The client uniformly converts vars as we grab and use them.  Since we have
        /// to translate the way the server wants it, we have a bit of an asymmetry here.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="rotation">Rotation.</param>
        public static void SetRotation(this CellMessage message, Quaternion rotation)
        {
            // Converts back to the server's rotation form, the reverse of GetRotation.
            message.rotation = CellBoardExtensions.ClientToServerRotation(rotation);
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Belsavel.CellBoard.CellMessage"/> is fertilized.
        /// </summary>
        /// <value>
        /// <c>true</c> if fertilized; otherwise, <c>false</c>.
        /// </value>
        public static bool IsFertilized(this CellMessage message) {
            return message.flags.GetBitValueForFlag(CellFlags.FLAG_FERTILIZED);
        }

        /// <summary>
        /// Sets whether this <see cref="Belsavel.CellBoard.CellMessage"/> is fertilized.
        /// </summary>
        /// <value>
        /// <c>true</c> if fertilized; otherwise, <c>false</c>.
        /// </value>
        public static void SetIsFertilized(this CellMessage message, bool isFertilized) {
            // The flags are replaced with a new value that differs only in the Fertilized bit; the
            // other bits keep their value.
            message.flags = message.flags.SetBitValueForFlag(CellFlags.FLAG_FERTILIZED, isFertilized);
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Belsavel.CellBoard.CellMessage"/> is watered.
        /// </summary>
        /// <value>
        /// <c>true</c> if watered; otherwise, <c>false</c>.
        /// </value>
        public static bool IsWatered(this CellMessage message) {
            return message.flags.GetBitValueForFlag(CellFlags.FLAG_WATERED);
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Belsavel.CellBoard.CellMessage"/> is constructable.
        /// </summary>
        /// <value>
        /// <c>true</c> if constructable; otherwise, <c>false</c>.
        /// </value>
        public static bool IsConstructable(this CellMessage message) {
            return message.flags.GetBitValueForFlag(CellFlags.FLAG_CONSTRUCTABLE);
        }

        /// <summary>
        /// Sets whether this <see cref="Belsavel.CellBoard.CellMessage"/> is constructable.
        /// </summary>
        /// <value>
        /// <c>true</c> if constructable; otherwise, <c>false</c>.
        /// </value>
        public static void SetIsConstructable(this CellMessage message, bool isConstructable) {
            message.flags = message.flags.SetBitValueForFlag(CellFlags.FLAG_CONSTRUCTABLE, isConstructable);
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Belsavel.CellBoard.CellMessage"/> is in preparation.
        /// </summary>
        /// <value>
        /// <c>true</c> if preparation; otherwise, <c>false</c>.
        /// </value>
        public static bool IsInPreparation(this CellMessage message) {
            return message.flags.GetBitValueForFlag(CellFlags.FLAG_IN_PREPARATION);
        }

        /// <summary>
        /// Gets a value indicating whether this cell is a board asset.
        /// </summary>
        /// <returns><c>true</c>, if this cell is a board asset, <c>false</c> otherwise.</returns>
        /// <param name="message">Message.</param>
        public static bool IsBoardAsset(this CellMessage message) {
            return message.flags.GetBitValueForFlag(CellFlags.FLAG_BOARD_ASSET);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is locked.
        /// </summary>
        /// <returns><c>true</c> if this instance is locked; otherwise, <c>false</c>.</returns>
        /// <param name="message">Message.</param>
        public static bool IsLocked(this CellMessage message) {
            return message.flags.GetBitValueForFlag(CellFlags.FLAG_LOCKED);
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Belsavel.CellBoard.CellMessage"/> is ready.
        /// </summary>
        /// <value>
        /// <c>true</c> if ready; otherwise, <c>false</c>.
        /// </value>
        public static bool IsReady(this CellMessage message) {
            // Ready only when the build timer has run out and the Constructable flag is clear.
            return !message.IsBeingBuilt() && !message.IsUnderConstruction();
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Belsavel.CellBoard.CellMessage"/> is being built.
        /// </summary>
        /// <value>
        /// <c>true</c> if being built; otherwise, <c>false</c>.
        /// </value>
        public static bool IsBeingBuilt(this CellMessage message) {
            // Nonzero only while startTime is still ahead of now; a startTime of 0 or in the past
            // means not being built.
            return (message.BuildingTimeLeft() > 0);
        }

        /// <summary>
        /// Gets the building time left.
        /// </summary>
        /// <returns>The time left.</returns>
        public static long BuildingTimeLeft(this CellMessage message) {
            // The result is in the units of startTime and TimeUtils.Now, and goes negative once
            // startTime has passed.
            return message.startTime - TimeUtils.Now;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Belsavel.CellBoard.CellMessage"/> is under construction.
        /// </summary>
        /// <value>
        /// <c>true</c> if under construction; otherwise, <c>false</c>.
        /// </value>
        public static bool IsUnderConstruction(this CellMessage message) {
            // Under construction maps directly onto the Constructable flag.
            return message.IsConstructable();
        }
    }

    /// <summary>
    /// The cell message factory.<para />
    ///
    /// Default is <see cref="CellMessage"/>
    /// </summary>
    public class CellMessageFactory
    {
        /// <summary>
        /// Null means the default CellMessage type is used; this is a static setting shared by
        /// every caller.
        /// </summary>
        private static System.Type _cellMessageType;

        /// <summary>
        /// Factory making CellMessage based on type registered.  Defaults to CellMessage.
        /// </summary>
        /// <returns>The setting the appropriate type of CellMessage</returns>
        public static ICellMessage MakeCellMessage(int flags)
        {
            System.Type type = typeof(CellMessage);

            if (_cellMessageType != null) {
                type = _cellMessageType;
            }

            // The registered type needs a public parameterless constructor. If it does not
            // implement ICellMessage, the cast gives null and the next line throws.
            ICellMessage message = System.Activator.CreateInstance(type) as ICellMessage;
            message.BaseCell.flags = flags;

            return message;
        }

        /// <summary>
        /// Sets the type for a cell message that this factory will create.
        /// </summary>
        /// <param name="cellMessageType">Cell message type that implements ICellMessage</param>
        public static void SetCellMessageType(System.Type cellMessageType)
        {
            // Changes which type every later MakeCellMessage call creates; null switches back to
            // CellMessage.
            _cellMessageType = cellMessageType;
        }
    }
}
