/*
 * On Start, and also in the editor, copies each vertex's position into its vertex color (x, y, z
 * to red, green, blue, alpha 1) on the shared mesh.
 */
using UnityEngine;

namespace Belsavel.Core.Graphics {
    [ExecuteInEditMode]
	public class StoreVertPositions : MonoBehaviour {
		
		
		// Use this for initialization
		void Start () {
			SetVertColors();
		}
		
		void SetVertColors()
		{
			Mesh mesh = GetComponent<MeshFilter>().sharedMesh;
			
			Vector3[] verts = mesh.vertices;
			
			Color[] colors = new Color[verts.Length];
			
			for( int i = 0; i < verts.Length; i++ )
			{
				colors[i] = new Color(verts[i].x, verts[i].y, verts[i].z, 1.0f);
			}
			
			mesh.colors = colors;
		}
		
	}

}
