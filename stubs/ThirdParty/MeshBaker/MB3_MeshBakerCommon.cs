// Stands in for the MeshBaker asset (global namespace): the component that bakes many skinned
// meshes into one. No mesh is built or drawn here: it holds the values the game sets, and the
// baking calls change nothing.
using UnityEngine;

public class MB3_MeshBakerCommon : MonoBehaviour
{
    public MB2_TextureBakeResults textureBakeResults;

    public void ClearMesh()
    {
    }

    public void AddDeleteGameObjects(GameObject[] gos, GameObject[] deleteGOs, bool disableRendererInSource)
    {
    }

    public void Apply()
    {
    }

    public void OnReceiveMemoryWarning()
    {
    }
}
