/*
 * Supplies the subcategory strip with data and with per-element controllers. The count and entries
 * come from the delegate's subcategory list, every cell has the same fixed 110 by 76 size, and
 * selection state and taps are forwarded to the delegate. Each element view is paired with one
 * item controller in a dictionary, so a view that is set up again keeps its controller and only
 * gets a new index. Cleanup disposes of every paired controller.
 */
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
public class ShopSubCategoryCollectionViewController : IShopCategoryItemViewControllerDelegate,
    ICollectionElementDataProvider<AppCategorySlotMessage>,
    ICollectionElementCallbackSubscriber,
    ICollectionViewDataProvider
{
    private ShopSubCategoryCollectionView _collectionView;
    /// <summary>
    /// Holds one controller per element view; entries are added in OnSetupElement and removed in
    /// OnCleanupElement or Cleanup.
    /// </summary>
    private Dictionary<ShopSubcategoryItemView, ShopSubcategoryItemViewController> _itemViewControllers = new Dictionary<ShopSubcategoryItemView, ShopSubcategoryItemViewController>();

    public ShopSubCategoryCollectionViewController(ShopSubCategoryCollectionView inView, IShopSubCategoryCollectionViewControllerDelegate controllerDelegate,
        IShopBadgingDelegate badgingDelegate)
    {
        _collectionView = inView;
        ControllerDelegate = controllerDelegate;
        BadgingDelegate = badgingDelegate;
    }

    public void ReloadData()
    {
        // Reconfigures the view with this controller, which reapplies the selected index and
        // reloads every element.
        _collectionView.Configure(this);
    }

    public void SelectIndex(int index)
    {
        _collectionView.SelectIndex(index);
    }

    public void Cleanup()
    {
        foreach (var viewController in _itemViewControllers)
        {
            var controller = viewController.Value;
            controller.Cleanup();
        }

        // Cleared only after the loop, because removing entries while enumerating the dictionary
        // would throw.
        _itemViewControllers.Clear();
    }

    #region Private Data

    private IShopSubCategoryCollectionViewControllerDelegate ControllerDelegate { get; set; }
    private IShopBadgingDelegate BadgingDelegate { get; set; }

    #endregion

    #region  ICollectionViewDataProvider

    public int GetElementsCount()
    {
        return ControllerDelegate.SubcategoryList.Count;
    }

    #endregion

    #region ICollectionElementDataProvider

    public string GetElementName(int index)
    {
        return "ShopSubCategoryCell";
    }

    public string GetStandinName(int index)
    {
        return "-------";
    }

    /// <summary>
    /// Shared by every index as both the preferred and the minimum size.
    /// </summary>
    private static Size _cellSize = new Size(110, 76);

    public Size GetElementSize(int index)
    {
        return _cellSize;
    }

    public Size GetElementMinSize(int index)
    {
        return _cellSize;
    }

    public int GetElementFlexibleWidth(int index)
    {
        return 0;
    }

    public int GetElementFlexibleHeight(int index)
    {
        return 0;
    }

    #endregion

    #region ICollectionElementCallbackSubscriber

    public void OnSetupElement(ICollectionViewElement element)
    {
        var itemView = element as ShopSubcategoryItemView;
        var elementIndex = element.Index;

        // A view that is set up again reuses its controller, which gets the new index and reloads;
        // a new view gets a fresh controller that is presented before it is stored.
        if (_itemViewControllers.ContainsKey(itemView))
        {
            _itemViewControllers[itemView].Index = elementIndex;
            _itemViewControllers[itemView].ReloadData();
        }
        else
        {
            var itemController = new ShopSubcategoryItemViewController(itemView, this, BadgingDelegate, elementIndex);
            ShopSubcategoryItemViewController.Present(itemController);
            _itemViewControllers[itemView] = itemController;
        }
    }

    public void OnCleanupElement(ICollectionViewElement element)
    {
        var itemView = element as ShopSubcategoryItemView;

        // Views without a controller are skipped, so a repeated cleanup of the same view does
        // nothing.
        if (_itemViewControllers.ContainsKey(itemView))
        {
            _itemViewControllers[itemView].Cleanup();
            _itemViewControllers.Remove(itemView);
        }
    }

    public AppCategorySlotMessage GetElementData(int index)
    {
        // Out-of-range indexes return null instead of throwing.
        if (ControllerDelegate.SubcategoryList.ContainsIndex(index))
        {
            return ControllerDelegate.SubcategoryList[index];
        }
        else
        {
            return null;
        }
    }

    public bool IsIndexEnabled(int index)
    {
        return ControllerDelegate.IsIndexEnabled(index);
    }

    /// <summary>
    /// Read from the delegate each time, so Configure and the layout scroll use its current choice.
    /// </summary>
    public int SelectedIndex {
        get {
            return ControllerDelegate.SelectedSubCategoryIndex;
        }
    }
    #endregion

    #region IShopCategoryItemViewControllerDelegate

    public void OnItemPressed(int index)
    {
        ControllerDelegate.OnSubCategoryTapped(index);
    }

    #endregion
}
}
