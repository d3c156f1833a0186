/*
 * Presents the dialog for newly earned permits, with one pooled cell controller per earned permit.
 * Present queues ShowView on the ViewPresentationManager. ShowView then creates the dialog through
 * a callback, hides the HUD, configures the view with this controller and subscribes to its
 * events. When the dialog starts hiding, each permit launches a flying-object action from its
 * cell's image. On dismiss, the pool is cleared and the HUD state and queued presentation are
 * removed. GoToMarket highlights one permit in the market and hides the dialog.
 */
using System.Collections.Generic;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Game;

namespace Belsavel.Game
{
public class PermitEarnedViewController : IViewControllerPoolDelegate<PermitEarnedCellViewController>, IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
{
    private PermitEarnedView _permitEarnedView;
    private Dialog _dialog;
    private List<Permit> _earnedPermits;
    private ViewControllerPool<PermitEarnedCellViewController> _permitViewControllerPool;
    
    
    // Methods -----------------
    
    public PermitEarnedViewController(List<Permit> earnedPermits)
    {
        _earnedPermits = earnedPermits;

        // The pool gets this object as its delegate, so PoolCount and the Make/Configure methods
        // below set how many cell controllers exist and which permit each shows.
        _permitViewControllerPool = new ViewControllerPool<PermitEarnedCellViewController>(this);
    }
    
    public static void Present(PermitEarnedViewController controller, ViewPresentation type) 
    {
        Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
    }
    
    private void ShowView()
    {
        MainCanvasSnapshotter.PauseAndDisplay();
        ViewManager viewManager = ViewManagerRegistry.MainViewManager;
        viewManager.Create<Dialog>("PermitEarnedDialog", delegate(Dialog dialog) 
        {            
            // Pushed here and removed in OnViewDismiss, so the HUD comes back only once the dialog
            // is dismissed.
            Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
            _permitEarnedView = dialog.GetComponent<PermitEarnedView>();
            
            _permitEarnedView.Configure(new PermitEarnedViewConfig{
                controller = this,
                headerText = AppSharedStrings.SuccessHeader});
            
            this._dialog = dialog;

            this._dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
   
            this._dialog.SubscribeToViewEvents(this);   
            this._dialog.Show();
        });
    }
    
    public void OnViewHideBegin(GameObject view)
    {
        for(int i=0; i<_earnedPermits.Count; i++)
        {
            Permit permit = _earnedPermits[i];
            // Indexes the pool in step with _earnedPermits, so this relies on the pool holding one
            // controller per earned permit at this point.
            PermitEarnedCellViewController viewController = _permitViewControllerPool[i];
            
            GameActionShowPermitEarnedFlyingObject scaleAction = new GameActionShowPermitEarnedFlyingObject(permit, viewController.PermitImageTransform);
            scaleAction.Execute();
        }
    }
    
    public void OnViewDismiss(GameObject view)
    {
        _permitViewControllerPool.Clear();
        
        Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
        // ShowView here forms a delegate with the same target and method as the one pushed in
        // Present, and such delegates compare equal, so Remove finds the queued entry.
        Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
        _permitEarnedView.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
    }
    
    public PermitEarnedCellViewController MakePoolableViewController(int index)
    {
        // _permitEarnedView must already be set by ShowView's callback, because the new cell is
        // placed in its PermitContainer.
        PermitEarnedCellViewController result = new PermitEarnedCellViewController(_earnedPermits[index], _permitEarnedView.PermitContainer);
        return result;
    }
    
    public void ConfigurePoolableViewController(PermitEarnedCellViewController viewController, int index)
    {
        viewController.Permit = _earnedPermits[index];
    }
    
    // Properties --------------
    public int PoolCount { get { return _earnedPermits.Count; }}


    // Public  -----------------
    public void RefreshPermitViewControllers()
    {
        _permitViewControllerPool.Refresh();
    }
    
    public void GoToMarket()
    {
        HighlightPermit();
        
        _dialog.Hide();
    }
    
    private void HighlightPermit()
    {
        for(int i=0; i<_earnedPermits.Count; i++)
        {
            Permit permit = _earnedPermits[i];
            // Highlights the first permit that is not universal and stops. For example,
            // [universal, A, B] highlights A.
            if(!permit.IsUniversal())
            {
                GameActionHighlightPermitInMarket highLightPermit = new GameActionHighlightPermitInMarket(permit);
                highLightPermit.Execute();
                return;
            }
        }

        // Reached only when every earned permit is universal or the list is empty. In the first
        // case the first permit is highlighted; in the second nothing happens.
        if(_earnedPermits.ContainsIndex(0))
        {
            GameActionHighlightPermitInMarket highLightPermit = new GameActionHighlightPermitInMarket(_earnedPermits[0]);
            highLightPermit.Execute();
        }
    }
}
}
