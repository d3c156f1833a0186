using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Finds paths over the walkable tiles of the board: the one-unit squares that a collider on a
    /// walkable layer covers (the road cells). Steps go between tiles sharing an edge, or also
    /// corner to corner when diagonals are allowed. A path runs through the middles of its tiles,
    /// shifted by the agent's path offset, and ends on the target itself; a requested path leads to
    /// the walkable tile nearest to the target.
    /// </summary>
    public class PathfindingAgent : MonoBehaviour
    {
        public static string[] walkableLayerNames = { "Roads" };

        /// <summary>
        /// Added to every point of the agent's paths, so agents walking the same tiles keep apart.
        /// </summary>
        public Vector3 pathOffset = Vector3.zero;

        private bool _requestingPath;

        /// <summary>
        /// Whether a path of walkable tiles leads from the tile holding the start to the tile
        /// holding the end.
        /// </summary>
        public static bool PathExists(Vector3 start, Vector3 end, bool allowDiagonals)
        {
            return FindTilePath(WalkableTiles(), Tile(start), Tile(end), allowDiagonals) != null;
        }

        public bool IsRequestingPath()
        {
            return _requestingPath;
        }

        /// <summary>
        /// The path from the agent to the position is worked out on the next frame and handed to
        /// onPathFound, or onPathNotFound is called. A request made while another runs replaces it.
        /// </summary>
        public void RequestPathToPosition(Vector3 position, Action<Vector3[]> onPathFound, Action onPathNotFound)
        {
            StopAllCoroutines();
            StartCoroutine(RequestPath(position, onPathFound, onPathNotFound));
        }

        private IEnumerator RequestPath(Vector3 position, Action<Vector3[]> onPathFound, Action onPathNotFound)
        {
            _requestingPath = true;
            yield return null;

            HashSet<IntVector2> walkable = WalkableTiles();
            List<IntVector2> tiles = FindTilePath(walkable, Tile(transform.position - pathOffset), NearestTile(walkable, position), false);
            _requestingPath = false;

            if (tiles == null)
            {
                onPathNotFound();
                yield break;
            }

            var path = new Vector3[tiles.Count];
            for (int i = 0; i < tiles.Count - 1; i++)
            {
                path[i] = new Vector3(tiles[i].x + 0.5f, position.y, tiles[i].y + 0.5f) + pathOffset;
            }
            path[tiles.Count - 1] = position + pathOffset;
            onPathFound(path);
        }

        private static IntVector2 Tile(Vector3 position)
        {
            return IntVector2.Of(Mathf.FloorToInt(position.x), Mathf.FloorToInt(position.z));
        }

        /// <summary>
        /// The tile holding the position when it is walkable, else the walkable tile nearest to it (as a road's
        /// waypoints, at its corner, lie off its tile).
        /// </summary>
        private static IntVector2 NearestTile(HashSet<IntVector2> walkable, Vector3 position)
        {
            IntVector2 tile = Tile(position);
            if (walkable.Contains(tile) || walkable.Count == 0)
            {
                return tile;
            }
            return walkable.OrderBy(t => (new Vector3(t.x + 0.5f, position.y, t.y + 0.5f) - position).sqrMagnitude).First();
        }

        private static HashSet<IntVector2> WalkableTiles()
        {
            var tiles = new HashSet<IntVector2>();
            int walkableMask = LayerMask.GetMask(walkableLayerNames);
            foreach (Collider collider in FindObjectsOfType<Collider>())
            {
                if (!collider.enabled || !collider.gameObject.activeInHierarchy || (walkableMask & (1 << collider.gameObject.layer)) == 0)
                {
                    continue;
                }

                Bounds bounds = collider.bounds;
                for (int x = Mathf.FloorToInt(bounds.min.x); x < Mathf.CeilToInt(bounds.max.x); x++)
                {
                    for (int z = Mathf.FloorToInt(bounds.min.z); z < Mathf.CeilToInt(bounds.max.z); z++)
                    {
                        tiles.Add(IntVector2.Of(x, z));
                    }
                }
            }
            return tiles;
        }

        /// <summary>
        /// The tiles from start to end, both included, found breadth first, so no path is shorter;
        /// null when either is not walkable or nothing joins them.
        /// </summary>
        private static List<IntVector2> FindTilePath(HashSet<IntVector2> walkable, IntVector2 start, IntVector2 end, bool allowDiagonals)
        {
            if (!walkable.Contains(start) || !walkable.Contains(end))
            {
                return null;
            }

            var previous = new Dictionary<IntVector2, IntVector2>();
            var open = new Queue<IntVector2>();
            previous[start] = start;
            open.Enqueue(start);

            while (open.Count > 0)
            {
                IntVector2 tile = open.Dequeue();
                if (tile == end)
                {
                    var path = new List<IntVector2>();
                    for (IntVector2 step = end; step != start; step = previous[step])
                    {
                        path.Add(step);
                    }
                    path.Add(start);
                    path.Reverse();
                    return path;
                }

                for (int dx = -1; dx <= 1; dx++)
                {
                    for (int dz = -1; dz <= 1; dz++)
                    {
                        bool diagonal = dx != 0 && dz != 0;
                        if ((dx == 0 && dz == 0) || (diagonal && !allowDiagonals))
                        {
                            continue;
                        }
                        IntVector2 next = IntVector2.Of(tile.x + dx, tile.y + dz);
                        if (walkable.Contains(next) && !previous.ContainsKey(next))
                        {
                            previous[next] = tile;
                            open.Enqueue(next);
                        }
                    }
                }
            }
            return null;
        }
    }
}
