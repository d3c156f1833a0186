/*
 * A data source gives header and action text and a delegate; the delegate fills a parts container
 * with item views and handles close.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface INotEnoughCurrencyDataSource
    {
        string HeaderText { get; }
        string RequiredActionText { get; }
        INotEnoughCurrencyDelegate NotEnoughCurrencyDelegate { get; } 

    }

    public interface INotEnoughCurrencyDelegate 
    {
        void InitializeItemViews(RectTransform partsContainer);
        void OnClosePressed();
    }
}
