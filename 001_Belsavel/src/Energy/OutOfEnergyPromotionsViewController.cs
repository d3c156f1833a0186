/*
 * Drives the out-of-energy promotion dialog from presentation to close. Present does nothing when
 * there is no current promotion; otherwise it queues ShowView once per controller type. ShowView
 * creates the dialog from prefabName and configures its view with this controller, whose public
 * texts the caller must set first. On dismissal it unqueues ShowView and raises a static closed
 * event.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.UI;

namespace Belsavel.Energy
{
	public class OutOfEnergyPromotionsViewController : IViewEventSubscriber,
	IViewDismissSubscriber
	{
		public delegate void OutOfEnergyPromotionsDelegate();
		/// <summary>
		/// Starts with an empty handler, so raising it needs no null check.
		/// </summary>
		public static event OutOfEnergyPromotionsDelegate OnOutOfEnergyPromotionsDialogClosed = delegate { };
		
		private Dialog _dialog;
		public string prefabName;
		public string descriptionText;
		public string playText;
		public string installText;
				
		private OutOfEnergyPromotionMessage _promotion;		
		public OutOfEnergyPromotionMessage Promotion
		{
			get
			{
				if(_promotion == null) 
				{	
					// Cached after the first non-null read, so later changes to the current
					// promotion do not reach this controller.
					_promotion = OutOfEnergyPromotions.Instance.CurrentPromotion;
				}
				return _promotion;	
			}
		}
		
		public static void Present (OutOfEnergyPromotionsViewController controller, ViewPresentation presentationType) 
		{
			if (controller.Promotion == null) 
			{
				return;
			}
			Singleton<ViewPresentationManager>.Instance.PushUnique<OutOfEnergyPromotionsViewController>(controller.ShowView, presentationType);
		}
		
		private void ShowView ()
		{
			ViewManagerRegistry.MainViewManager.Create<Dialog>(prefabName, dialog => 
			{
				OutOfEnergyPromotionsView view = dialog.GetComponent<OutOfEnergyPromotionsView>();
				view.Configure(this);
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.Show();	
				
				dialog.SubscribeToViewEvents(this);
				_dialog = dialog;
			});	
		}
	
		public void OnViewDismiss(UnityEngine.GameObject view)
		{
			if(Singleton<ViewPresentationManager>.Instance != null) {
				Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			}
			OnOutOfEnergyPromotionsDialogClosed();
			_dialog.UnsubscribeToViewEvents(this);
		}	
		
		public void InstallOrPlay (PromotionAdsLauncher launcher)
		{
			launcher.LaunchOrInstall(Promotion.appHandler, Promotion.installUrl);
		}
	}
}
