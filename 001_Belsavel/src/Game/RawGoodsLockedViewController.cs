/*
 * Runs the dialog shown when raw goods sit behind a locked requirement level. The static Present
 * queues ShowView on the ViewPresentationManager. ShowView pauses the main canvas into a snapshot,
 * creates the dialog, hides the HUD and configures the view. OnViewDismiss undoes the HUD state
 * and removes the queued ShowView. NavigateToCityHall opens the city hall, fires the optional
 * callback and then hides the dialog.
 */
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;
using System;
using Belsavel.Core;

namespace Belsavel.Game
{
  public class RawGoodsLockedViewController : IViewEventSubscriber, IViewDismissSubscriber
  {
    private RawGoodsLockedView _view;
    private int _lockedRequirement;
    private Action _actionCallback;

    public RawGoodsLockedViewController(int lockedRequirement, Action actionTakenCallback = null)
    {
      _lockedRequirement = lockedRequirement;
      _actionCallback = actionTakenCallback;
    }

    public int LockedRequirement
    {
      get 
      {
        return _lockedRequirement;
      }
    }

    public static void Present(RawGoodsLockedViewController controller, ViewPresentation type)
    {
      ViewPresentationManager.Instance.Push(controller.ShowView, type);
    }

    private void ShowView()
    {
      MainCanvasSnapshotter.PauseAndDisplay();

      ViewManagerRegistry.MainViewManager.Create<Dialog>("RawGoodsLockedDialog", delegate(Dialog dialog)
      {
        // Pushing the Hidden HUD state here is balanced by the Remove in OnViewDismiss, so the two
        // calls must stay paired.
        HUDStack.Instance.Push(HUDStack.State.Hidden);
        _view = dialog.GetComponent<RawGoodsLockedView>();
        _view.Configure(this);

        dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
        dialog.SubscribeToViewEvents(this);
        dialog.Show();
      });
    }

    #region IViewDismissSubscriber Members

    public void OnViewDismiss(GameObject view)
    {
      HUDStack.Instance.Remove(HUDStack.State.Hidden);
      ViewPresentationManager.Instance.Remove(ShowView);
      view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
    }

    #endregion

    #region Button control
    public void NavigateToCityHall()
    {
      CityHallViewController cityHall = CityHallViewController.MakeDefaultViewController();
      CityHallViewController.Present(cityHall, ViewPresentation.Immediate);
      // The callback runs after the city hall is presented and before this dialog is hidden.
      if (_actionCallback != null)
      {
        _actionCallback();
      }
      Dismiss();
    }
    #endregion

    #region Internal Methods
    public void Dismiss()
    {
      // Needs the dialog to be loaded, because _view is set only in the ShowView callback.
      _view.GetComponent<Dialog>().Hide();
    }
    #endregion
  }
}
