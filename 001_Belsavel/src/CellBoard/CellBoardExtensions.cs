using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Converts between the server's board coordinates and the client's. The server measures a
    /// tile as 120 units; the client places one tile per unit. Rotations are whole degrees about
    /// the y axis on the server.
    /// </summary>
    public static class CellBoardExtensions
    {
        public const float kServerUnitsPerTile = 120f;
        private const float kServerToClientScale = 1f / kServerUnitsPerTile;

        public static Vector3 ServerToClientVector(this float x, float y, float z)
        {
            return new Vector3(x * kServerToClientScale, y * kServerToClientScale, z * kServerToClientScale);
        }

        public static Vector3 ServerToClientVector(this Vector3 serverVector)
        {
            return ServerToClientVector(serverVector.x, serverVector.y, serverVector.z);
        }

        public static Vector3 ClientToServerVector(this Vector3 clientVector)
        {
            return new Vector3(clientVector.x * kServerUnitsPerTile, clientVector.y * kServerUnitsPerTile, clientVector.z * kServerUnitsPerTile);
        }

        /// <summary>
        /// A server length in whole client tiles, rounded to the nearest tile.
        /// </summary>
        public static int ServerToClientDistance(this int serverDistance)
        {
            return Mathf.RoundToInt(serverDistance * kServerToClientScale);
        }

        public static IntRect ServerToClientIntRect(int serverX, int serverZ, int serverWidth, int serverHeight)
        {
            return new IntRect(serverX.ServerToClientDistance(), serverZ.ServerToClientDistance(),
                               serverWidth.ServerToClientDistance(), serverHeight.ServerToClientDistance());
        }

        public static Quaternion ServerToClientRotation(int serverRotation)
        {
            return Quaternion.Euler(0f, serverRotation, 0f);
        }

        /// <summary>
        /// The yaw in whole degrees, from 0 to 359.
        /// </summary>
        public static int ClientToServerRotation(Quaternion rotation)
        {
            int degrees = Mathf.RoundToInt(rotation.eulerAngles.y) % 360;
            return degrees < 0 ? degrees + 360 : degrees;
        }

        /// <summary>
        /// Component-wise equality within float precision.
        /// </summary>
        public static bool EqualsVector3(this Vector3 a, Vector3 b)
        {
            return Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y) && Mathf.Approximately(a.z, b.z);
        }
    }
}
