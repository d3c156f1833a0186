/*
 * A MonoBehaviour slot that is always valid, uses its own transform position and tracks an
 * occupying object. Highlighting is broadcast as Unity messages to this GameObject and its
 * children.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class SimpleGridSlot : MonoBehaviour, IGridSlot
    {
        public IGridObject ObjectInSlot { get; set; }

    	public bool ContainsObject
    	{
    		get { return ObjectInSlot != null; }
    	}    


        public bool IsValid
        {
            get { return true; }
        }
        
        public Vector3 TransformPosition
        {
            get { return transform.position; }
        }
    
        void Awake()
        {
            // Asks a PrefabLoader for the GridSlot prefab and removes the loader once the prefab
            // arrives; the new item itself is not used here.
            PrefabLoader prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>();
            prefabLoader.InstantiateObject // We don't want the prefabs to follow the slots 
            (
                "GridSlot", 
                (GameObject newItem) => 
                {
                    Destroy(gameObject.GetComponent<PrefabLoader>());
                }
            );
        }

        public void Highlight(Color color)
        {
            gameObject.BroadcastMessage("HighlightSlot", color, SendMessageOptions.DontRequireReceiver);
        }

        public void Unhighlight()
        {
            gameObject.BroadcastMessage("UnhighlightSlot", SendMessageOptions.DontRequireReceiver);
        }
    }
}
