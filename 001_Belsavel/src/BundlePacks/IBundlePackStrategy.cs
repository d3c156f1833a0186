/*
 * Strategy contract that supplies what a bundle pack offer needs: a title, the item list, the
 * displayed discount, timer state with a text label used in place of the timer, and the store
 * product pair. It also provides a responder for item touches, a product request to the
 * marketplace with success and error callbacks, and formatting of remaining seconds as display
 * text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.CurrencyShop;
using Belsavel.BundlePacks.UI;

namespace Belsavel.BundlePacks
{
    public interface IBundlePackStrategy
    {
        //
        // Basic bundle pack properties
        //
        string Title { get; }
        IStoreProduct Product { get; }
        IStoreProduct BaseProduct { get; }
        List<IBundlePackItem> Items { get; }
        int DisplayedDiscount { get; }
        bool ShouldShowTimer { get; }
        int TimeLeft { get; }
        string LabelInPlaceOfTimer { get; }

        //
        // Handling user interactions
        //
        IBundlePackItemTouchResponder BundlePackItemTouchResponder { get; }

        // trigger product request from Marketplace.
        void RequestProducts(Action<IStoreProduct, IStoreProduct> successCallback, Action errorCallback);

        // Timer strategy
        string FormatTimeLeftString(int remainingSeconds);
    }
}
