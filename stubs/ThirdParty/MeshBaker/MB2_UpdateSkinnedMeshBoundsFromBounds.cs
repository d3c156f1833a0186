// Stands in for the MeshBaker asset (global namespace): the component that fits the baked mesh's
// bounds to a list of objects. No bounds are drawn here: it holds the list the game keeps.
using System.Collections.Generic;
using UnityEngine;

public class MB2_UpdateSkinnedMeshBoundsFromBounds : MonoBehaviour
{
    public List<GameObject> objects;
}
