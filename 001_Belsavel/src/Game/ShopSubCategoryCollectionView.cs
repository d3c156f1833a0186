/*
 * Hosts the subcategory strip. Configure wires the controller in as both data provider and element
 * callback subscriber, sets single selection that cannot be cleared at the controller's selected
 * index, and reloads. After layout the strip scrolls to that index, and SelectIndex lets the
 * controller change the selection or clear it.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
public class ShopSubCategoryCollectionView : MonoBehaviour, IConfigurable<ShopSubCategoryCollectionViewController>,
    ICollectionViewCallbackSubscriber
{
    private CollectionView _collectionView;
    private ShopSubCategoryCollectionViewController _controller;

    private void Awake()
    {
        _collectionView = gameObject.GetRequiredComponent<CollectionView>();
    }

    public void Configure(ShopSubCategoryCollectionViewController controller)
    {
        _controller                                  = controller;
        _collectionView.ElementCallbackSubscriber    = _controller;
        _collectionView.DataProvider                 = _controller;
        _collectionView.ElementSelector.AllowDeselection     = false;
        _collectionView.ElementSelector.AllowMultiselection  = false;
        _collectionView.ElementSelector.SelectedIndex  = _controller.SelectedIndex;

        _collectionView.ReloadData();
    }

    public void OnCollectionLayoutComplete(ICollectionView collectionView)
    {
        if (_collectionView.SpatialHandler != null)
        {
            // Jumps straight to the selected index once layout completes; skipped when the
            // collection has no spatial handler.
            _collectionView.SpatialHandler.MoveToIndex(_controller.SelectedIndex, 0f, 0f, false);
        }
    }

    public void SelectIndex(int index)
    {
        // An index of -1 clears the selection instead of selecting an element.
        if (index == -1)
        {
            _collectionView.ElementSelector.ClearSelection();
        }
        else
        {
            _collectionView.ElementSelector.SelectElement(index, true);
        }
    }
}
}
