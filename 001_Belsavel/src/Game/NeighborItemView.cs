/*
 * A neighbor cell in the neighbor list, showing picture, name, optional level and a visited
 * marker. Taps report the cell's Index to NeighborViewController.CellTapped.
 */
using Belsavel.Core;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Display values for one neighbor; showLevel decides whether the level badge appears at all.
    /// </summary>
    public class NeighborItemViewConfig
    {
        public NeighborViewController controller;
        public bool showLevel;
        public int level;
        public string name;
        public string imagePath;
        public bool visited;
    }

    public class NeighborItemView : MonoBehaviour, IConfigurable<NeighborItemViewConfig>, ICollectionViewElement
    {
        [SerializeField] private Image _neighborImage;
        [SerializeField] private GameObject _levelView;
        [SerializeField] private FontController _levelText;
        [SerializeField] private FontController _nameText;
        [SerializeField] private GameObject _visitedView;

        private NeighborViewController _controller;
        private NeighborItemViewConfig _config;
        /// <summary>
        /// Set on the first Start. Before that, Configure only stores the config.
        /// </summary>
        private bool _started;

        public int Index { get; set; }

        /// <summary>
        /// The config is applied in Start, and again by each Configure made after Start has run.
        /// </summary>
        void Start()
        {
            _started = true;
            if (_config != null)
            {
                // Stops a picture download started by an earlier config before the next one
                // begins, so the old download cannot land in _neighborImage afterwards.
                this.StopAllCoroutines();
                _levelText.text = _config.level.ToString();
                _levelView.SetActive(_config.showLevel);
                _nameText.text = _config.name;
                _visitedView.SetActive(_config.visited);
                this.StartCoroutine(Singleton<FacebookHelper>.Instance.DownloadProfileImage(_config.imagePath, _neighborImage, "guide_sam_thumb.png"));
            }
        }
    
        public void Configure(NeighborItemViewConfig config)
        {
            _controller = config.controller;
            _config = config;
            if (_started)
            {
                Start();
            }
        }

        public void CleanUp()
        {
        }

        public void OnItemTapped()
        {
            // Index is the value the collection view assigned to this cell, which lets the
            // controller map it back to its data.
            _controller.CellTapped(Index);
        }
    }
}
