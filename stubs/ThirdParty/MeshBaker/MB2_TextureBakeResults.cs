// Stands in for the MeshBaker asset (global namespace): the baked texture atlas asset. No
// texture is drawn here, so it holds nothing more.
using UnityEngine;

public class MB2_TextureBakeResults : ScriptableObject
{
}
