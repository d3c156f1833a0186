/*
 * Scrolls the main texture offset of every material on this object and its children at speed units
 * per second, starting from origin. Start gathers the materials once, so renderers added later are
 * not scrolled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollingUVs : MonoBehaviour {
    private List<Material> materials;
  
    public Vector2 origin = new Vector2 (0, 0);
    public Vector2 speed = new Vector2 (0, 0);
	Vector2 offset = new Vector2 (0, 0);

	void Start () {
        materials = new List<Material>();
        
        Renderer[] renderers = GetComponentsInChildren<Renderer>();

        for(int i = 0; i < renderers.Length; i++)
        {
            for (int j = 0; j < renderers[i].materials.Length ; j++) 
            {   
                materials.Add(renderers[i].materials[j]);
            }
        }

		offset = origin;
	}

	void Update () {	
		offset += speed * Time.deltaTime;

		// Wrapping keeps the offset within 0–1: for example, 1.25 becomes 0.25.
		offset.Set (Mathf.Repeat (offset.x, 1f), Mathf.Repeat (offset.y, 1f));

        int count = materials.Count;

        for (int i = 0; i < count; i++) 
        {   
            materials[i].mainTextureOffset = offset;
        }
	}
}
