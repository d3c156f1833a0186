/*
 * Builds and drives the permit information dialog. The constructor snapshots every permit with its
 * owned count from PermitManager. Present queues ShowView, which creates the dialog, hides the
 * HUD, and configures the view with unlock progress, population and whether any permit is owned.
 * The view's show-begin event calls RefreshPermits, and the pool builds one cell controller per
 * permit through the delegate methods here. GoToOrder hides the dialog and runs a navigation
 * action toward a business.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using System.Collections.Generic;

using Belsavel.CellBoard;
using Belsavel.Items;

namespace Belsavel.Game
{
public class PermitInfoViewController : IViewControllerPoolDelegate<PermitInfoCellViewController>, IViewEventSubscriber, IViewDismissSubscriber
{
    PermitInfoView _permitInfoView;

    private List<Permit> _businessPermits;
    private ViewControllerPool<PermitInfoCellViewController> _permitViewControllerPool;
    
    public PermitInfoViewController()
    {
        // The list is read once, so quantities shown later come from this snapshot rather than
        // from storage at display time.
        _businessPermits = Singleton<PermitManager>.Instance.GetAllPermits();   
        _permitViewControllerPool = new ViewControllerPool<PermitInfoCellViewController>(this);
    }
    
    public static void Present(PermitInfoViewController controller, ViewPresentation type) 
    {
        Singleton<ViewPresentationManager>.Instance.Push(
            controller.ShowView,
            type);
    }
    
    private void ShowView()
    {   
        Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
     
        ViewManager viewManager = ViewManagerRegistry.MainViewManager;
        viewManager.Create<Dialog>("PermitInfoDialog", delegate(Dialog dialog) 
        {
            Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
            bool hasPermits = false;
            // hasPermits becomes true at the first permit with a positive quantity, universal
            // permits included. An empty list leaves it false, and the view then shows its
            // get-more-houses button.
            for (int i = 0; i < _businessPermits.Count; i++)
            {
                if(_businessPermits[i].quantity > 0)
                {
                    hasPermits = true;
                    break;
                }
            }

            _permitInfoView = dialog.GetComponent<PermitInfoView>();
            _permitInfoView.Configure(new PermitInfoViewConfig
                {
                    controller = this,
                    percentFromNextUnlock = Singleton<AppScheduledItemGrantsManager>.Instance.GetPercentFromNextCityHallLevelThreshold(),
                    currentPopulation = GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue,
                    unlockPopulation = Singleton<AppScheduledItemGrantsManager>.Instance.GetNextItemGrantCityHallLevelThreshold(),
                    hasPermits = hasPermits
                });

            dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
            dialog.SubscribeToViewEvents(this);
            dialog.Show();
        });
    }
    
    public void OnViewDismiss(GameObject view)
    {
        Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
		// ShowView here has the same target and method as the delegate pushed in Present, so
		// Remove matches the queued entry.
		Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
        view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
    }
    
    public PermitInfoCellViewController MakePoolableViewController(int index)
    {
        // Needs _permitInfoView from ShowView's callback, because cells are parented to its
        // PermitContainer.
        PermitInfoCellViewController result = new PermitInfoCellViewController(_permitInfoView.PermitContainer);
        result.BusinessPermitCount = _businessPermits[index].quantity;
        result.BusinessPermitUrl = _businessPermits[index].appItem.CellBoardItem.Thumbnail;
        return result;
    }
    
    public void ConfigurePoolableViewController(PermitInfoCellViewController viewController, int index)
    {
        // Sets the same values as MakePoolableViewController, so a reused controller shows the
        // permit now at that index.
        viewController.BusinessPermitCount = _businessPermits[index].quantity;
        viewController.BusinessPermitUrl = _businessPermits[index].appItem.CellBoardItem.Thumbnail;
    }
    
    public int PoolCount { get { return _businessPermits.Count; }}

    // Public Methods -------------------
    public void RefreshPermits()
    {
        _permitViewControllerPool.Refresh();
    }
    
    public void GoToOrder()
    {
        _permitInfoView.GetComponent<Dialog>().Hide();
        // The dialog is hidden before the navigation action runs.
        GameActionGoToFirstUnmasteredBusiness gotoBusiness = new GameActionGoToFirstUnmasteredBusiness(-1);
        gotoBusiness.Execute();
    }
}
}
