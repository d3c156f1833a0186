/*
 * Shows a reusable panel for a raw goods producer whose craft queue is still locked, giving the
 * producer's name and the city hall level that unlocks it. Configure must run first with the
 * producer, because the load callback in ShowView calls Refresh straight away and reads it.
 * Present queues ShowView through a PresentViewRequest. Dismiss cancels that request, hides the
 * panel and deselects the producer, and OnViewDismiss removes the request and unsubscribes.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
  public class RawGoodsLockedSliderViewController : IContextualCellViewController, IViewEventSubscriber, IViewDismissSubscriber
  {
    private ReusableView _reusableView;
    private RawGoodsLockedSliderView _view;

    private RawGoodsProducerEntityBehaviour _entityBehaviour;
    private PresentViewRequest _presentViewRequest;

    #region Contextual view controller
    public void Configure(MonoBehaviour data)
    {
      // The as cast leaves the field null for any other behaviour type.
      _entityBehaviour = data as RawGoodsProducerEntityBehaviour;
      if (_reusableView != null)
      {
        Refresh();
      }
    }

    public void Present()
    {
      _presentViewRequest = new PresentViewRequest(ShowView, ViewPresentation.Immediate);
      _presentViewRequest.Push();
    }

    public void Dismiss()
    {
      // Assumes Present has run, since the request is created only there.
      _presentViewRequest.Cancel();
      if(_reusableView != null)
      {
        _reusableView.Hide();
        _reusableView = null;
      }

      // Deselects only while this producer is still the selection, so a newer selection elsewhere
      // is left alone.
      if(_entityBehaviour != null && SelectionManager.Instance.IsSelected(_entityBehaviour.gameObject))
      {
        SelectionManager.Instance.Deselect();
      }
    }
    #endregion

    private void ShowView()
    {
      _presentViewRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("RawGoodsLockedSlider", delegate (ReusableView reusableView)
      {
        _reusableView = reusableView;
        _view = _reusableView.GetComponent<RawGoodsLockedSliderView>();
        Refresh();
        _reusableView.SubscribeToViewEvents(this);
        _reusableView.Show();
      });
    }

    #region IViewDismissSubscriber Members

    public void OnViewDismiss(GameObject view)
    {
      _presentViewRequest.Remove();
      _view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
    }

    #endregion

    private void Refresh()
    {
      _view.Configure(new RawGoodsLockedSliderViewConfig()
      {
        Name = _entityBehaviour.Model.Name,
        LevelNeeded = LevelRequirement
      });
    }

    private int LevelRequirement
    {
      get
      {
        int productionCraftQueueId = _entityBehaviour.Model.CraftQueueId;
        return _entityBehaviour.Model.CellModel.GlobalCraftQueueUnlockCityHallLevel(productionCraftQueueId);
      }
    }
  }
}
