using System;
using System.Linq;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.CurrencyShop;
using Belsavel.BundlePacks.UI;

namespace Belsavel.BundlePacks
{
	/// <summary>
	/// Strategy that reads the live bundle offer from BundlePacksInfo and the store, and exposes
	/// the values the bundle UI shows.
	/// </summary>
	public class BundlePackStrategy : IBundlePackStrategy
	{
		protected IBundlePackItemTouchResponder _bundlePackItemTouchResponder;
		
		private IStoreProduct _product;
		private IStoreProduct _baseProduct;

    #region Game Data
    /// <summary>
    /// Gets the title in the current language that we get from StringsDB.
    /// </summary>
    public virtual string Title
    {
      get
      {
        return AppStrings.Instance.StringForKey( BundlePacksInfo.Instance.Title );
      }
    }

    /// <summary>
    /// The live XMer product that is currently being sold.
    /// </summary> 
    public IStoreProduct Product
    {
      get 
      {
        return _product;
      }
    }

    /// <summary>
    /// Gets the base product.
    /// </summary>
    public IStoreProduct BaseProduct
    {
      get
      {
        return _baseProduct;
      }
    }

    /// <summary>
    /// The discount we're displaying to the user.  This can differ from what is specified in the XMer product
    /// to show a more impactful discount, for example.
    /// </summary>
    public int DisplayedDiscount
    {
      get 
      { 
        if (Product == null) 
          return 0;

        // A non-zero discount on the live product wins; zero falls back to the configured
        // discount, so a product with no discount can still show one.
        int productDiscount = Product.Discount;
        if (productDiscount == 0) 
        { // this product does not define a discount, let's use what the xmer json has.
          return BundlePacksInfo.Instance.DisplayedDiscount;
        }
        return productDiscount; // the product discount takes precedence.
      }
    }

    /// <summary>
    /// Should we show the timer?
    /// </summary> 
    public bool ShouldShowTimer
    {
      get 
      { 
        return BundlePacksInfo.Instance.ShouldShowTimer();
      }
    }

    /// <summary>
    /// Gets the time left.
    /// </summary>
    public int TimeLeft
    {
      get 
      { 
        // The cast truncates any fractional seconds before they reach the timer text.
        return (int) BundlePacksInfo.Instance.TimeLeft;
      }
    }

    /// <summary>
    /// the immediate deal that shows below the timer (if there is enough room).
    /// </summary>
    /// <value>The string for the label in place timer.</value>
    public string LabelInPlaceOfTimer
    { 
      get
      {
        return AppStrings.Instance.StringForKey( BundlePacksInfo.Instance.LabelInPlaceOfTimer );
      }
    }
    #endregion

    /// <summary>
    /// Creates the items array based on what we have in the game data.
    /// </summary>
    public virtual List<IBundlePackItem> Items
    {
      get
      {
        // A new list is built on every read, so callers get fresh BundlePackItem objects each time
        // and should cache the result inside a loop.
        var content = BundlePacksInfo.Instance.Content;
        var output = new List<IBundlePackItem>();
        for (int i=0; i<content.Count; i++)
        {
          BundlePackContentMessage itemData = content[i];
          // An item is featured when its itemId appears in FeaturedItemIds; duplicate ids in the
          // content each get their own entry.
          bool isFeaturedItem = BundlePacksInfo.Instance.FeaturedItemIds.Contains(itemData.itemId);
          output.Add( new BundlePackItem(itemData, isFeaturedItem) );
        }
        return output;
      }
    }
		
		public virtual IBundlePackItemTouchResponder BundlePackItemTouchResponder
		{
			get
			{
				// Lazily falls back to a null responder so callers never have to check for null
				// before forwarding touches.
				if ( _bundlePackItemTouchResponder == null )
				{
					_bundlePackItemTouchResponder = new NullBundlePackItemTouchResponder();
				}
				
				return _bundlePackItemTouchResponder;
			}
		}

    /// <summary>
    /// Formats the time left string. This can be overridden by other strategy if needed.
    /// </summary>
    /// <returns>The time left string.</returns>
    /// <param name="remainingSeconds">Remaining seconds.</param>
    public virtual string FormatTimeLeftString(int remainingSeconds)
    {
      return TimeUtils.FormatInHMS(  remainingSeconds );
    }

    /// <summary>
    /// Both products are looked up only after the store list has loaded, so Product and BaseProduct
    /// stay at their earlier values until the callback runs.
    /// </summary>
    public void RequestProducts(  Action<IStoreProduct, IStoreProduct> callback, Action errorCallback )
    {
      StoreProductManager.Instance.RequestStoreProductList( (productList) =>
      {
        _product = StoreProductManager.Instance.ProductForProductId( BundlePacksInfo.Instance.ProductId );
        // BaseProduct is the reference product from OldProductId, used alongside the live one.
        _baseProduct = StoreProductManager.Instance.ProductForProductId( BundlePacksInfo.Instance.OldProductId );
        // Either product passed here may be null if its id has no match in the store list.
        callback( _product, _baseProduct );
      }, errorCallback, false );
    }
  }
}
