using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Extension methods to make accessing some fields of ExpansionData easier for client code.
    /// </summary>
    public static class ExpansionMessageExtensions
    {
        /// <summary>
        /// Returns the expansion position to be used by client code.
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="message">Message.</param>
        public static Vector3 GetPosition(this ExpansionMessage message)
        {
            return CellBoardExtensions.ServerToClientVector(message.x, 0, message.z);
        }

        /// <summary>
        /// Returns the expansion center to be used by client code.
        /// </summary>
        /// <returns>The center.</returns>
        /// <param name="message">Message.</param>
        public static Vector3 GetCenter(this ExpansionMessage message)
        {
            // Uses integer halves of the server size, so odd sizes round down: width 5 gives an
            // offset of 2 before conversion.
            Vector3 offset = CellBoardExtensions.ServerToClientVector(message.width / 2, 0, message.height / 2);
            Vector3 pos = GetPosition(message);
            return pos + offset;
        }

        /// <summary>
        /// Returns a Rect in expansion coords for the entire range of the expansion.
        /// Note invalidity indication is NOT respected from the boardWall.
        /// </summary>
        /// <returns>The bounding rect.</returns>
        /// <param name="message">Message.</param>
        public static Rect GetBoundingRect(this ExpansionMessage message)
        {
            // Size goes through the same server-to-client conversion as the position, so the rect
            // stays in client units.
            Vector3 size = CellBoardExtensions.ServerToClientVector(message.width, 0, message.height);
            Vector3 pos = GetPosition(message);

            // The rect is laid out on the board plane, with z used as the rect's y.
            return new Rect(pos.x, pos.z, size.x, size.z);
        }

        /// <summary>
        /// Returns a IntRect in expansion coords for the entire range of the expansion.
        /// Note invalidity indication is NOT respected from the boardWall.
        /// </summary>
        /// <returns>The bounding rect.</returns>
        /// <param name="message">Message.</param>
        public static IntRect GetIntBoundingRect(this ExpansionMessage message)
        {
            return new IntRect(message.GetBoundingRect());
        }

        /// <summary>
        /// Returns the true x coordinate the server model would expect to see.
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="message">Message.</param>
        public static int GetServerX(this ExpansionMessage message)
        {
            // Raw server value, with no client conversion, for code that writes back to the server
            // model.
            return message.x;
        }

        /// <summary>
        /// Returns the true z coordinate the server model would expect to see.
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="message">Message.</param>
        public static int GetServerZ(this ExpansionMessage message)
        {
            return message.z;
        }


        /// <summary>
        /// Determines whether the expansion is disabled.
        /// </summary>
        /// <returns><c>true</c> if the specified expansion is disabled; otherwise, <c>false</c>.</returns>
        public static bool IsDisabled(this ExpansionMessage message)
        {
            return message.flags.GetBitValueForFlag(ExpansionFlags.FLAG_DISABLED);
        }

        /// <summary>
        /// Determines whether the expansion is locked.
        /// </summary>
        /// <returns><c>true</c> if the specified expansion is locked; otherwise, <c>false</c>.</returns>
        public static bool IsLocked(this ExpansionMessage message)
        {
            return message.flags.GetBitValueForFlag(ExpansionFlags.FLAG_LOCKED);
        }

        /// <summary>
        /// Determines whether the specified expansion never has a sign.
        /// </summary>
        /// <returns><c>true</c> if the specified expansion never has a sign; otherwise, <c>false</c>.</returns>
        public static bool NeverHasSign(this ExpansionMessage message)
        {
            return message.flags.GetBitValueForFlag(ExpansionFlags.FLAG_NEVER_HAS_SIGN);
        }

        /// <summary>
        /// Returns the ExpansionKey of expansion message
        /// </summary>
        /// <returns>ExpansionKey string</returns>
        /// <param name="message">Expansion message</param>
        public static string GetExpansionKey(this ExpansionMessage message)
        {
            // Built from the id; for example id 7 gives "expansion7".
            return "expansion" + message.expansionId;
        }
    }
}
