/*
 * Asks the player to confirm a permit purchase and runs a caller-supplied callback on
 * confirmation. Present queues ShowView. Its dialog callback hides the HUD, configures the view
 * with the permit and business names, and subscribes for dismissal. Dismissal restores the HUD and
 * drops the queued presentation.
 */
using UnityEngine;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;
using System;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
public class PermitSpendConfirmViewController : IViewEventSubscriber, IViewDismissSubscriber
{
    PermitSpendConfirmView _permitSpendConfirmView;
    Permit _permit;
    IAppItem _businessItem;
    Action _confirmCallback;
    
    public PermitSpendConfirmViewController(Permit permit, IAppItem businessItem, Action confirmPurchaseCallback)
    {
        _permit = permit;
        _businessItem = businessItem;
        _confirmCallback = confirmPurchaseCallback;
    }
    
    public static void Present(PermitSpendConfirmViewController controller, ViewPresentation type) 
    {
        Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
    }
    
    private void ShowView()
    {
        MainCanvasSnapshotter.PauseAndDisplay();
        ViewManager viewManager = ViewManagerRegistry.MainViewManager;
        viewManager.Create<Dialog>("PermitSpendConfirmDialog", delegate(Dialog dialog) 
        {            
            Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
            _permitSpendConfirmView = dialog.GetComponent<PermitSpendConfirmView>();
            _permitSpendConfirmView.Configure(new PermitSpendConfirmViewConfig(){
                controller = this,
                permitName = _permit.appItem.Item.Name,
                businessName = _businessItem.Item.Name});
            
            dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
            dialog.SubscribeToViewEvents(this);
            dialog.Show();
        });
    }

    public void ConfirmPurchase()
    {
        // A null callback is allowed; confirming then only hides the dialog.
        if(_confirmCallback != null)
        {
            _confirmCallback();
        }
        
        // Hiding comes after the callback, so the callback runs while the dialog is still up.
        _permitSpendConfirmView.GetComponent<Dialog>().Hide();
    }

    public void OnViewDismiss(GameObject view)
    {
        Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
		// The delegate has the same target and method as the one pushed in Present, so Remove
		// matches the queued entry.
		Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
        _permitSpendConfirmView.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
    }
}
}
