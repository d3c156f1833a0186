/*
 * Drives one package cell in the raw goods dialog, along with its pointing arrow. It loads the
 * package's craft record by id and builds the RawGoodsCell prefab under the parent slot. Refresh
 * pushes the lock state, amount, time and thumbnail into the view, and a missing record gives a
 * hidden, locked cell. A press shows a pulsing arrow toward the parent's drop target and clears
 * the other arrows. A drag hides the arrow over the target, and a drop asks the parent to begin
 * delivery.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using Belsavel.UI;
using Belsavel.Audio;
using Belsavel.InputHandling;
using Belsavel.Crafting;

namespace Belsavel.Game
{
  public class RawGoodsPackageViewController : IPoolableViewController
  {
    private GameObject _parentObject;
    private bool _packageLocked = true;
    private int _packageLockedLevel;
    private bool _animateUnlock;
    private AppCraftMessage _packageItem;
    private RawGoodsPackageView _view; 
    private RawGoodsViewController _parentController;
    
    private RawGoodsTooltipViewController _tooltipViewController;
    private PointingArrowViewController _arrowController;
    private CoroutineHelper _arrowDismissHelper;

    public RawGoodsPackageViewController(GameObject inParent, int packageId, bool packageLocked, int packageUnlockLevel, bool animateUnlock, RawGoodsViewController parent)
    {
      _parentObject = inParent;

      // A failed lookup leaves the record null, and the properties below then fall back to id 0,
      // an empty thumbnail, locked, and zero amount, cost and time.
      _packageItem = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(packageId);
      _parentController = parent;
      _animateUnlock = animateUnlock;
      _packageLocked = packageLocked;
      _packageLockedLevel = packageUnlockLevel;
    }

    public void Present()
    {
      ShowView();
    }

    private void ShowView()
    {
      PrefabLoader.InstantiateOnObject(_parentObject, "RawGoodsCell", delegate (GameObject obj)
      {
        _view = obj.GetComponent<RawGoodsPackageView>();
        Refresh();
      });
    }

    /// <summary>
    /// Changes only the package data. The parent slot and parent controller from the constructor
    /// stay, and the view is not updated until Refresh runs.
    /// </summary>
    public void Configure(int packageId, bool packageLocked, int packageUnlockLevel, bool animateUnlock)
    {
      _packageItem = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(packageId);
      _animateUnlock = animateUnlock;
      _packageLocked = packageLocked;
      _packageLockedLevel = packageUnlockLevel;
    }

    public void Dismiss()
    {
      // Does nothing if the prefab never loaded. Otherwise it drops the parent reference as well,
      // so the pointer and drag handlers must not run after this.
      if (_view != null)
      {
        _view.Cleanup();
        DismissPointingArrow();
        PrefabLoader.DestroyObject(_view.gameObject, "RawGoodsCell", 5);
        _view = null;
        _parentController = null;
      }
    }

    public int PackageId
    {
      get
      {
        return _packageItem == null ? 0 : _packageItem.BaseCraft.craftId;
      }

      set
      {
        _packageItem = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(value);
      }
    }

    public string Thumbnail
    {
      get

      {
        return _packageItem == null ? string.Empty : _packageItem.thumbnail;
      }
    }

    public bool IsLocked
    {
      get
      {
        return _packageItem == null ? true : _packageLocked;
      }
    }

    public int LockedRequirement
    {
      get
      {
        return _packageItem == null ? 0 : _packageLockedLevel;
      }
    }

    public int PackageAmount
    {
      get
      {
        return _packageItem == null ? 0 : _packageItem.ProductItemQuantity;
      }
    }

    public int Cost
    {
      get
      {
        return _packageItem == null ? 0 : _packageItem.BaseCraft.cost;
      }
    }

    public int TimeToComplete
    {
      get
      {
        return _packageItem == null ? 0 : _packageItem.GetMaturity();
      }
    }

    public void Refresh()
    {
      if (_view == null)
      {
        return;
      }

      _view.Configure(new RawGoodsPackageViewConfig() { 
        isHidden = (_packageItem == null), 
        imageName = Thumbnail, 
        isLocked = IsLocked, 
        amount = PackageAmount,
        timeToComplete = TimeToComplete,
        controller = this,
      });

      // The flag is cleared after one play, so later refreshes of the same controller don't replay
      // the unlock animation.
      if (_animateUnlock)
      {
        AnimateUnlock();
        _animateUnlock = false;
      }
    }

    public void ShowParent(bool show)
    {
      _parentObject.SetActive(show);
    }

    private void ShowPointingArrow()
    {  
      // Keeps at most one arrow per package, and none before the view has loaded.
      if(_arrowController == null && _view != null)
      {
        _arrowController = new PointingArrowViewController(_view.DragView, _parentController.GetDropTarget());
        PointingArrowViewController.Present(_arrowController);
      }
    }

    public void DismissPointingArrow()
    {  
      // The timer stops first because the timer itself calls this method, and the helper reference
      // is cleared here as well.
      StopPointingArrowDismissCoroutine();

      if(_arrowController != null)
      {
        _arrowController.Dismiss();
        _arrowController = null;
      }
    }

    private void SetPointingArrowPulsing(bool pulsing)
    {
      if(_arrowController != null)
      {
        _arrowController.Pulsing = pulsing;
      }
    }

    private void StartPointingArrowDismissCoroutine()
    {
      if(_view == null)
      {
        return;
      }

      // For example, with the view's default delay of 2, the arrow is dismissed after that delay
      // unless another press stops the timer.
      DelayedAction delayedAction = new DelayedAction(DismissPointingArrow, _view.ArrowAutoDismissTime);
      _arrowDismissHelper = CoroutineHelper.StartCoroutine(delayedAction.ProcessAfterDelay(), null, false);
    }

    private void StopPointingArrowDismissCoroutine()
    {
      if(_arrowDismissHelper != null)
      {
        _arrowDismissHelper.Stop();
        _arrowDismissHelper = null;
      }
    }

    #region Content Building
    public void HandlePointerUp(PointerEventData eventData)
    {
      // Stopping first means repeated releases restart the countdown instead of stacking timers.
      StopPointingArrowDismissCoroutine();
      StartPointingArrowDismissCoroutine();
    }

    public void HandlePointerDown(PointerEventData eventData)
    {
      StopPointingArrowDismissCoroutine();
      // Only the pressed package keeps an arrow, so the arrows of its siblings are removed first.
      _parentController.ClearAllOtherArrows(this);
      ShowPointingArrow();
      SetPointingArrowPulsing(true);
    }

    public void HandleDragUpdated(PointerEventData eventData)
    {
      _parentController.HandleDrag(eventData);

      if(_parentController.IsPositionInTargetArea(eventData))
      {
        DismissPointingArrow();
      }
      else
      {
        ShowPointingArrow();
      }
    }

    public void HandleDragBegin(PointerEventData eventData)
    {
      // The arrow stops pulsing once a real drag starts, but it stays visible until the pointer
      // reaches the target.
      SetPointingArrowPulsing(false);
    }

    public void HandleDragEnded(PointerEventData eventData)
    {
      DismissPointingArrow();
      _parentController.HandleEndDrag();

      // Delivery is attempted only for drops inside the target. A drop elsewhere, or a delivery
      // the parent refuses, slides the package back from the release point.
      if(_parentController.IsPositionInTargetArea(eventData) && _parentController.BeginDelivery(PackageId))
      {
        _view.AnimateBeginDelivery();
      }
      else
      {
        _view.AnimateFailedToBeginDelivery(eventData);
      }
    }
    #endregion

    #region Animations
    public void AnimateUnlock()
    {
      Animator animator = _view.gameObject.GetComponent<Animator>();
      animator.SetTrigger("AnimateUnlock");
    }

    public void ShowTooltip(GameObject tooltipView, Direction? direction = null, bool persistent = false)
    {
      // Only a tooltip that is still showing gets dismissed; the reference is always replaced by
      // the new tooltip.
      if(_tooltipViewController != null && _tooltipViewController.IsShowing)
      {
        _tooltipViewController.Dismiss();
        _tooltipViewController = null;
      }

      _tooltipViewController = new RawGoodsTooltipViewController(tooltipView.transform as RectTransform, PackageId, direction, persistent);
      RawGoodsTooltipViewController.Present(_tooltipViewController);
    }
    #endregion

    
  }
}
