using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Extension methods to make accessing some fields of GroundBlockMessage easier for client code.
    /// </summary>
    public static class GroundBlockMessageExtensions
    {
        /// <summary>
        /// Sets up a default ground block message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="expansionId">Parent expansion id.</param>
        /// <param name="defaultGroundTileId">Default ground tile to use (defaults to 0 == no tile)</param>
        public static void Setup(this GroundBlockMessage message, int expansionId, int defaultGroundTileId = 0)
        {
            message.expansionId = expansionId;

            // The expansion must already be present in the shared expansion list, since its fields
            // are read right away with no null check.
            IExpansionMessage expMessage = GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(expansionId);

            message.x = expMessage.BaseExpansion.GetServerX();
            message.z = expMessage.BaseExpansion.GetServerZ();
            message.width = expMessage.BaseExpansion.width;
            message.height = expMessage.BaseExpansion.height;

            // Tiles are replaced in all cases; with the default id of 0 the list stays empty.
            message.groundTiles = new List<int>();

            if (defaultGroundTileId > 0) {
                // One entry per client tile: a block 4 tiles wide and 3 deep gets 12 entries.
                for (int i = 0; i < message.GetNumTilesX() * message.GetNumTilesZ(); ++i) {
                    message.groundTiles.Add(defaultGroundTileId);
                }
            }
        }

        /// <summary>
        /// Returns the number of tiles in the grid for the x axis (clientside tiles)
        /// </summary>
        /// <returns>The number tiles x.</returns>
        /// <param name="message">Message.</param>
        public static int GetNumTilesX(this GroundBlockMessage message)
        {
            // Server width turned into client tiles, rounded to the nearest whole tile.
            return Mathf.RoundToInt(message.width.ServerToClientDistance());
        }

        /// <summary>
        /// Returns the number of tiles in the grid for the Z axis (clientside tiles)
        /// </summary>
        /// <returns>The number tiles z.</returns>
        /// <param name="message">Message.</param>
        public static int GetNumTilesZ(this GroundBlockMessage message)
        {
            return Mathf.RoundToInt(message.height.ServerToClientDistance());
        }

        /// <summary>
        /// Returns the scene x coordinate the client would expect to see.
        /// </summary>
        /// <returns>The x coordinate</returns>
        /// <param name="message">Message.</param>
        public static int GetX(this GroundBlockMessage message)
        {
            return Mathf.RoundToInt(message.x.ServerToClientDistance());
        }

        /// <summary>
        /// Returns the scene z coordinate the client would expect to see.
        /// </summary>
        /// <returns>The z coordinate</returns>
        /// <param name="message">Message.</param>
        public static int GetZ(this GroundBlockMessage message)
        {
            return Mathf.RoundToInt(message.z.ServerToClientDistance());
        }


        /// <summary>
        /// Gets the tile id for the tile at x,z.
        /// Indexes are assumed to be clientside tile positions.
        /// </summary>
        /// <returns>The tile identifier.</returns>
        /// <param name="message">Message.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="z">The z coordinate.</param>
        public static int GetTileId(this GroundBlockMessage message, int x, int z)
        {
            // Returns 0 for indexes past the end of the tile list, the same value used for "no
            // tile".
            int tileIndex = message.getIndexForTile(x, z);

            if (tileIndex < 0) {
                return 0;
            }

            return message.groundTiles[tileIndex];
        }

        // convert an x+z (client tile) coordinate into an index for our flattened array
        private static int getIndexForTile(this GroundBlockMessage message, int x, int z)
        {
            // Stored x-major, so each x column holds GetNumTilesZ tiles: with 3 per column, (2, 1)
            // maps to 1 + 2*3 = 7.
            int tileIndex = z + (x * message.GetNumTilesZ());

            // Only the upper end is checked; a negative x or z gives a negative index, which the
            // callers also treat as out of range, and a z past the column height lands in the next
            // column.
            if (tileIndex >= message.groundTiles.Count) {
                return -1;
            }

            return tileIndex;
        }

        /// <summary>
        /// Sets the tile identifier for the tile at x,z.
        /// Indexes are assumed to be clientside tile positions.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="z">The z coordinate.</param>
        /// <param name="tileId">Tile identifier.</param>
        public static void SetTileId(this GroundBlockMessage message, int x, int z, int tileId)
        {
            int tileIndex = message.getIndexForTile(x, z);

            // Writes outside the list are ignored, so the list never grows here.
            if (tileIndex < 0) {
                return;
            }

            message.groundTiles[tileIndex] = tileId;
        }

        /// <summary>
        /// Gets the position when the board comes to client-side use.
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="message">Message.</param>
        public static Vector3 GetPosition(this GroundBlockMessage message)
        {
            return CellBoardExtensions.ServerToClientVector(message.x, 0, message.z);
        }

        /// <summary>
        /// Determines whether this instance is an expansion ground block.
        /// </summary>
        /// <returns><c>true</c> if this instance is an expansion ground block; otherwise, <c>false</c>.</returns>
        /// <param name="message">Message.</param>
        public static bool IsExpansion(this GroundBlockMessage message)
        {
            // Expansion ids above 0 count as expansion blocks; 0 or negative means the block is
            // not tied to an expansion.
            return (message.expansionId > 0);
        }
    }
}
