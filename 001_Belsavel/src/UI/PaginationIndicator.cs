using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    /// <summary>
    /// Pagination indicator.
    /// </summary>
    public class PaginationIndicator : MonoBehaviour
    {
        [SerializeField]
        private Toggle[] _toggles;
        private int _selectedIndex;

        public int SelectedIndex
        {
            get 
            {
                return _selectedIndex;
            }
            set 
            {
                _selectedIndex = value;
                RefreshNodes();
            }
        }

        /// <summary>
        /// Start this instance.
        /// </summary>
        private void Start()
        {
            RefreshNodes();
        }

        /// <summary>
        /// Refreshs the nodes.
        /// </summary>
        private void RefreshNodes()
        {
            for (int i = 0; i < _toggles.Length; i++)
            {
                // Only the selected toggle is on; an index outside the array leaves every
                // toggle off.
                _toggles[i].isOn = i == _selectedIndex;
            }
        }
    }
}
