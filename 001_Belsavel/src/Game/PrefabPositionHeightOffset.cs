using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// Add this component to on game prefab's root (such as research lab lv1)
	/// to facilitate vertical position of complete building prefab state 
	/// </summary>
    public class PrefabPositionHeightOffset : MonoBehaviour 
    {
        /// <summary>
        /// Vertical offset read by the scene showing the completed building prefab.
        /// </summary>
        [SerializeField] private float _offsetY = 0.0f;

        public float OffsetY
        {
            get { return _offsetY;}
        }
    }
}
