/*
 * Makes a ground tile tappable and, in ground edit mode, replaces it with the selected tile type
 * at the same parent and local position. The tap handler first asks the data source whether the
 * switch is allowed. SwitchTile then instantiates the replacement through an item instantiator. In
 * that callback the new block takes over the listener, data source and expansion id, the listener
 * is told to store the old block, and the old block destroys itself.
 */
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.CellBoard
{
    // Implement a game-specific subclass of this
    public class GroundBlock : MonoBehaviour
    {
        public const string kLayerName = "Ground";

        public int TileID { get { return _tileId; } }
        public int ExpansionId { get { return _expansionId; } }
        /// <summary>
        /// Truncates toward zero, so a local x of 2.7 gives 2 and -0.5 gives 0.
        /// </summary>
        public int X { get { return (int)transform.localPosition.x; } }
        public int Z { get { return (int)transform.localPosition.z; } }
        public int GridX { get; set; }
        public int GridZ { get; set; }


        private IGroundListener _listener;
        protected global::IGroundDataSource _dataSource;
        private int _tileId;
        private int _expansionId;

        public void InitWithListenerAndExpansionId(int tileId, IGroundListener listener, global::IGroundDataSource dataSource, int expansionId)
        {
            _tileId = tileId;
            _listener = listener;
            _dataSource = dataSource;
            _expansionId = expansionId;

            gameObject.SetLayerByName(kLayerName);
        }

        void Awake()
        {
            TappableObject tappableObject = gameObject.GetOrAddComponent<TappableObject>();
            tappableObject.listener = gameObject;
        }

        public void DestroyBlock()
        {
            Destroy(gameObject);
        }

        public virtual bool GroundEditModeOnObjectTapEnded(TappableObject tapObject)
        {
            int groundId = GroundEditMode.tileId; // New Ground
            bool isValid = _dataSource.CanSwitchGroundTile(groundId, _tileId);
            if (!isValid)
            {
                return false;
            }

            SwitchTile(groundId, _dataSource.GetItemInstantiator());

            if (_listener != null)
            {
                _listener.GroundTileSwitched(this);
            }
            return true;
        }

        public void SwitchTile(int tileId, ItemInstantiator instantiator=null)      
        {    
            // When no instantiator is passed, one is taken from or added to this block's own
            // GameObject.
            if(instantiator == null)
            {
                instantiator = gameObject.GetOrAddComponent<ItemInstantiator>();
            }

            instantiator.InstantiateItem(tileId, (GameObject newObject) =>
            {
                // Set the parent, xformdata, etc
                newObject.transform.SetParent(transform.parent, false);
                newObject.transform.localPosition = transform.localPosition;
                
                GroundBlock newBlock = newObject.GetOrAddComponent<GroundBlock>();
                // The new block gets the new tile id, so a later tap checks the switch against the
                // tile now shown.
                newBlock.InitWithListenerAndExpansionId(tileId, _listener, _dataSource, _expansionId);

                if (_listener != null)
                {
                    _listener.StoredGroundBlock(this);
                }
                // The old block is destroyed only after its replacement has been parented, placed
                // and initialized.
                DestroyBlock();
            });
        }
    }
}
