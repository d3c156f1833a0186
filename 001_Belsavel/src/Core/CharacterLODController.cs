/*
 * Swaps a skinned character's mesh and material by its distance from the main camera. Start
 * requires one more mesh than thresholds and one material per mesh, and disables the component
 * otherwise. It also squares the thresholds so Update can compare them with the squared distance.
 */
using System;
using UnityEngine;

namespace Belsavel.Core {

public class CharacterLODController : MonoBehaviour {
	
	public Mesh[] lodMeshes;
	public Material[] materials;
	public float[] distances;
	private Vector3 camPos;
	private float[] distancesSquared;
		
	void Start() 
	{
		if(lodMeshes.Length != distances.Length + 1)
		{
			Debug.LogWarning(String.Format("{0}: doesn't have proper inputs.  Make sure the number of meshes is one more than the number of distances.", this.name));
			enabled = false;
			return;
		}
		else if(lodMeshes.Length != materials.Length)
		{
			Debug.LogWarning(String.Format("{0}: doesn't have proper inputs.  Make sure the number of meshes is equal to the number of materials.", this.name));
			enabled = false;
			return;
		}
		
		
		distancesSquared = new float[distances.Length];
				
		for(int i = 0; i < distances.Length; i++)
		{
			distancesSquared[i] = distances[i]  * distances[i];
		}
	}

	void Update() 
	{
		camPos = Camera.main.transform.position;

		SkinnedMeshRenderer meshRenderer = GetComponent<SkinnedMeshRenderer>();
 
		float sqrDistance = (camPos - transform.position).sqrMagnitude;
		float prev = float.MaxValue;
		float curr = float.MaxValue;
		int i;
		
		// go through all distances
		for(i = 0; i < distancesSquared.Length; i++)
		{
			// Thresholds are read from last to first, which assumes they ascend. With distances
			// {10, 20} (squared 100, 400), a camera 15 units away (225) lies between 100 and 400
			// and gets lodMeshes[1]; anything beyond 20 gets lodMeshes[2].
			curr = distancesSquared[distancesSquared.Length - i - 1];
			if(sqrDistance > curr && sqrDistance < prev)
			{
				// meshes are reversed
				meshRenderer.sharedMesh = lodMeshes[lodMeshes.Length - i - 1];
				GetComponent<Renderer>().material = materials[lodMeshes.Length - i - 1];
			}
			prev = curr;
		}
		
		// Anything inside the first threshold uses lodMeshes[0]. A distance exactly on a threshold
		// matches no band and keeps the previous mesh.
		if(sqrDistance > 0 && sqrDistance < prev)
		{
			meshRenderer.sharedMesh = lodMeshes[0];
			GetComponent<Renderer>().material = materials[0];
		}
		
	}
}

}
