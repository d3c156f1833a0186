/*
 * Controls the raw goods dialog that opens over a selected producer. Configure stores the producer
 * and the package ids to present. Present queues ShowView, which reuses or creates the dialog and
 * runs Refresh once the producer is known. Refresh pins the dialog to the producer, configures the
 * view, then refreshes the package pool, which calls back into PoolCount and the two pool methods.
 * Package controllers call back for drag highlighting, clearing arrows and BeginDelivery.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Belsavel.Actions;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.UI;
using Belsavel.Audio;
using Belsavel.GlobalCraftQueue;
using Belsavel.Currency;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
  public class RawGoodsViewController : IContextualCellViewController, IViewControllerPoolDelegate<RawGoodsPackageViewController>, IViewEventSubscriber, IViewDismissSubscriber
  {
    private RawGoodsView _view;
    private ReusableView _reusableView;
    private PresentViewRequest _presentViewRequest;
    /// <summary>
    /// Static, so turning it off affects every instance of this controller.
    /// </summary>
    public static bool AutoProgressionEnabled = true;

    ViewControllerPool<RawGoodsPackageViewController> _packageViewControllers;

    private List<int> _baseGoodPackages;
    private int _targetCraftId = -1;

    private RawGoodsProducerEntityBehaviour _entityBehaviour;
    private FollowTransformUIObject _followTransformUIObject;

    public RawGoodsViewController()
    {
      _packageViewControllers = new ViewControllerPool<RawGoodsPackageViewController>(this);
    }

    public bool IsViewShown
    {
      get 
      {
        return _view != null;
      }
    }

    private FollowTransformUIObject FollowTransformUIObject
    {
      get
      {
        // The component is fetched or added on first use and then cached, so the view must be
        // loaded by then.
        return _followTransformUIObject ?? (_followTransformUIObject = _view.GetOrAddComponent<FollowTransformUIObject>());
      }
    }

    #region Contextual view controller
    public void Present()
    {
      _presentViewRequest = new PresentViewRequest(ShowView, ViewPresentation.Immediate);
      _presentViewRequest.Push();
    }

    public void Dismiss()
    {
      _presentViewRequest.Cancel();

      if(_reusableView != null)
      {
        _reusableView.Hide();
        _reusableView = null;
      }

      if(_entityBehaviour != null && SelectionManager.Instance.IsSelected(_entityBehaviour.gameObject))
      {
        SelectionManager.Instance.Deselect();
      }
    }

    public void Configure(MonoBehaviour data)
    {
      _entityBehaviour = data as RawGoodsProducerEntityBehaviour;
      // Refresh and the pool index into this list. OnViewDismiss sets it to null, so Configure has
      // to run again before a later Refresh.
      _baseGoodPackages = _entityBehaviour.Model.GetBaseGoodPackagesToPresent();

      if (_view != null)
      {
        Refresh();
      }
    }
    #endregion

    #region IViewDismissSubscriber Members

    public void OnViewDismiss(GameObject view)
    {
      _presentViewRequest.Remove();
      ClearLists();
      _view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
      CoreLoopTrackUtils.LogCore("GameActions", "Close", "TrainStation", _entityBehaviour.EntityId.ToString(), string.Empty, string.Empty, string.Empty);
    }

    #endregion

    private void ShowView()
    {
      _presentViewRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("RawGoodsDialog", delegate(ReusableView reusableView)
      {
        _reusableView = reusableView;
        _view = _reusableView.GetComponent<RawGoodsView>();

        if (_entityBehaviour != null)
        {
          Refresh();
        }

        _reusableView.SubscribeToViewEvents(this);
        _reusableView.Show();
      });

      // This log runs when the load is requested, not when the dialog appears, and it reads the
      // producer's id, so Configure must come first.
      CoreLoopTrackUtils.LogCore("GameActions", "Open", "TrainStation", _entityBehaviour.EntityId.ToString(), string.Empty, string.Empty, string.Empty);
    }
    
    public void ClearLists()
    {
      _packageViewControllers.Clear();
      _baseGoodPackages = null;
    }

    #region Content Building
    private void Refresh()
    {
      FollowTransformUIObject.TargetTransform = _entityBehaviour.transform;
      IGameAction positionRawGood = new GameActionConstrainUIToBounds(_entityBehaviour.transform, _view);
      positionRawGood.Execute();

      _view.Configure(new RawGoodsViewConfig()
      {
        PackagesCount = _baseGoodPackages.Count,
        Name = _entityBehaviour.Model.Name,
        Controller = this
      });

      // The pool refreshes after the view is configured, because new package controllers take
      // their slot from GetPackagesParent, which uses the count set just above.
      _packageViewControllers.Refresh();
    }

    public RectTransform GetDropTarget()
    {
      return _view.GetDropTarget();
    }

    public void ClearAllOtherArrows(RawGoodsPackageViewController whiteListedController)
    {
      // Keeps one arrow at a time: every package except the one passed in loses its arrow.
      for(int i = 0; i < _packageViewControllers.Count; i++)
      {
        if(_packageViewControllers[i] != whiteListedController)
        {
          _packageViewControllers[i].DismissPointingArrow();
        }
      }
    }

    public bool IsPositionInTargetArea(PointerEventData eventData)
    {
      return _view.IsPositionInTargetArea(eventData);
    }
    #endregion

    #region IViewControllerPoolDelegate
    public int PoolCount
    {
      get
      {
        return _baseGoodPackages.Count;
      }
    }

    public void ConfigurePoolableViewController(RawGoodsPackageViewController viewController, int index)
    {
      // A reused controller gets the package at this index. It is locked when the cell model
      // reports the package unavailable, carries its city hall unlock level, and gets no unlock
      // animation.
      viewController.Configure(_baseGoodPackages[index], !_entityBehaviour.Model.CellModel.IsPackageAvailable(_baseGoodPackages[index]), _entityBehaviour.Model.CellModel.PackageUnlockCityHallLevel(_baseGoodPackages[index]), false);
    }

    public RawGoodsPackageViewController MakePoolableViewController(int index)
    {
      bool animateUnlock = false;
      bool isValidIndex = (index < _baseGoodPackages.Count - 1 && !_entityBehaviour.Model.CellModel.IsPackageAvailable(_baseGoodPackages[index + 1]));
      
      if (_entityBehaviour.Model.CellModel.IsPackageAvailable(_baseGoodPackages[index]))
      {
        if (isValidIndex || index == _baseGoodPackages.Count - 1)
        {
          animateUnlock = false;
        }
      }

      // Uses the same lock test and unlock level as ConfigurePoolableViewController, so new cells
      // and reused cells agree.
      return new RawGoodsPackageViewController(_view.GetPackagesParent(index), _baseGoodPackages[index], !_entityBehaviour.Model.CellModel.IsPackageAvailable(_baseGoodPackages[index]), _entityBehaviour.Model.CellModel.PackageUnlockCityHallLevel(_baseGoodPackages[index]), animateUnlock, this);
    }
    #endregion

    #region UserEvents
    public void HandleDrag(PointerEventData eventData)
    {
      if(IsPositionInTargetArea(eventData))
      {
        // Highlights the producer while the pointer is over the drop target; HandleEndDrag always
        // removes the highlight.
        _entityBehaviour.HighlightEntity();
      }
      else
      {
        _entityBehaviour.UnhighlightEntity();
      }
    }

    public void HandleEndDrag()
    {
      _entityBehaviour.UnhighlightEntity();
    }

    public bool BeginDelivery(int craftId)
    {
      // Cleared first, so CompletePurchase never retries a stale id left over from an earlier
      // upsell.
      _targetCraftId = -1;

      AppCraftMessage craftedGood = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(craftId);
      
      if(craftedGood == null)
      {
        return false;
      }

      if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(craftedGood.BaseCraft.cost, CurrencyType.Coins))
      {
        // When the coin check fails, the id is remembered and the upsell gets CompletePurchase as
        // its callback. That callback retries this same craft, and the retry runs the full check
        // again.
        _targetCraftId = craftId;
        AppUpsellManager.Instance.DisplayCoinUpsell(craftedGood.BaseCraft.cost, CompletePurchase);
        return false;
      }

      int craftQueueId = _entityBehaviour.Model.CraftQueueId;

      if (craftQueueId > 0)
      {
        if(GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().EnqueueGlobalCraft(craftQueueId, craftId))
        {
          AudioController.Instance.PlaySFXForAction("craftBaseGood", 1f);

          // The dialog closes only when the cell has no empty global craft queue left. If one is
          // left, the dialog stays open, and with AutoProgressionEnabled the game also moves to
          // the best idle raw goods slot.
          if(_entityBehaviour.Model.CellModel.HasEmptyGlobalCraftQueue())
          {
            if(AutoProgressionEnabled)
            {
              new GameActionGoToBestRawGoodsSlot(GameActionGoToBestRawGoodsSlot.SelectionPreference.Idle, false, true).Execute();
            }
          }
          else
          {
            Dismiss();
          }
        }
      }
      CoreLoopTrackUtils.LogCore("GameActions", "Craft", "TrainStation", "Base Goods", craftId.ToString(), string.Empty, string.Empty);
      return true;
    }

    public void CompletePurchase()
    {
      // -1 means no purchase is pending, so a call without an earlier upsell does nothing.
      if(_targetCraftId != -1)
      {  
        BeginDelivery(_targetCraftId);
      }
    }
    #endregion
  }
}
