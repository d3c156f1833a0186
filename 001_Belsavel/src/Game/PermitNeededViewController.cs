/*
 * Shows the dialog for a business whose permit is missing. Present queues ShowView. The dialog
 * callback hides the HUD, fills the view with the permit's thumbnail and name and the business
 * name, and subscribes for dismissal. Dismissal restores the HUD and removes the queued
 * presentation. GoToOrder hides the dialog and runs a navigation action.
 */
using UnityEngine;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
public class PermitNeededViewController : IViewEventSubscriber, IViewDismissSubscriber
{
    PermitNeededView _permitNeededView;
    Permit _permit;
    IAppItem _businessItem;
    
    public PermitNeededViewController(Permit permit, IAppItem businessItem)
    {
        _permit = permit;
        _businessItem = businessItem;
    }
    
    public static void Present(PermitNeededViewController controller, ViewPresentation type) 
    {
        Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
    }
    
    private void ShowView()
    {
        MainCanvasSnapshotter.PauseAndDisplay();
        ViewManager viewManager = ViewManagerRegistry.MainViewManager;
        viewManager.Create<Dialog>("PermitNeededDialog", delegate(Dialog dialog) 
        {            
            Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
            _permitNeededView = dialog.GetComponent<PermitNeededView>();
            _permitNeededView.Configure(new PermitNeededViewConfig(){
                controller = this,
                imagePath = _permit.appItem.CellBoardItem.Thumbnail,
                permitName = _permit.appItem.Item.Name,
                businessName = _businessItem.Item.Name});
            
            dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
            // Unlike the other permit dialogs shown here, this one also attaches
            // AndroidBackDefaultHideBehavior.
            dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
            dialog.SubscribeToViewEvents(this);
            dialog.Show();
        });
    }
    
    public void OnViewDismiss(GameObject view)
    {
        Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
		// The delegate has the same target and method as the one pushed in Present, so Remove
		// matches it.
		Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
        _permitNeededView.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
    }
    
    public void GoToOrder()
    {
        // _permitNeededView is set only in ShowView's callback, so this requires the dialog to
        // have been created.
        _permitNeededView.GetComponent<Dialog>().Hide();
        GameActionGoToFirstUnmasteredBusiness gotoBusiness = new GameActionGoToFirstUnmasteredBusiness(-1);
        gotoBusiness.Execute();
    }
}
}
