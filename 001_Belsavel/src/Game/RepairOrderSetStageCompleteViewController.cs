/*
 * Presents a stage-complete dialog and reports when it closes. ShowView creates a new dialog each
 * time rather than reusing one. When the dialog is dismissed, the queued entry is removed, the
 * optional callback runs and the subscription ends.
 */
using System;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
        public class RepairOrderSetStageCompleteViewController : IViewEventSubscriber, IViewDismissSubscriber
        {
                /// <summary>
                /// May be null; OnViewDismiss checks before invoking it.
                /// </summary>
                Action _onDismissCallback;
        
                public RepairOrderSetStageCompleteViewController(int stageIndex, Action onDismissCallback)
                {
                        StageIndex = stageIndex;
                        _onDismissCallback = onDismissCallback;
                }
                
                public int StageIndex
                {
                        get;
                        private set;
                }
                
                public static void Present(RepairOrderSetStageCompleteViewController controller, ViewPresentation type)
                {
                        Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
                }
                
                private void ShowView()
                {
                        
                        ViewManager mainViewManager = ViewManagerRegistry.MainViewManager;
                        // Create, not ReuseOrCreate, so each presentation builds a new dialog.
                        mainViewManager.Create<Dialog>("RepairOrderSetStageCompleteDialog", delegate (Dialog dialog)
                        {
                                RepairOrderSetStageCompleteView view = dialog.GetComponent<RepairOrderSetStageCompleteView>();
                                view.Configure(this);
                                dialog.SubscribeToViewEvents(this);
                                dialog.Show();
                        });
                }

                public void OnViewDismiss(GameObject view)
                {
                        Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
                        // The callback runs after the queued ShowView has been removed.
                        if(_onDismissCallback != null)
                        {
                                _onDismissCallback();
                        }
                        view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
                }
        }
}
