/*
 * Animator state behaviour that subscribes to the selection manager while its state is active.
 * When a selection notice arrives and SelectableObject's game object is the selection, it calls
 * OnObjectSelected. Entering the state subscribes; exiting the state or being destroyed
 * unsubscribes, and _isSetup ensures cleanup runs once per setup. SelectableObject must be
 * assigned before a selection notice arrives.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;

	public abstract class SelectableObjectStateMachineBehaviour : StateMachineBehaviour, ISelectionSubscriber
	{
		public SelectableObject SelectableObject { get; set; }
		
		private bool _isSetup;
		
		public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			SetupState();
		}
		
		public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			HandleCleanup();
		}
	
		private void OnDestroy()
		{
			HandleCleanup();
		}
		
		protected virtual void SetupState()
		{
			_isSetup = true;
			
			Singleton<SelectionManager>.Instance.AddSubscriber(this);
		}
		
		private void HandleCleanup()
		{
			if(_isSetup)
			{
				CleanupState();
				
				_isSetup = false;
			}
		}
		
		protected virtual void CleanupState()
		{
			if(Singleton<SelectionManager>.IsInstantiated())
			{
				Singleton<SelectionManager>.Instance.RemoveSubscriber(this);
			}
		}
		
		void ISelectionSubscriber.OnManagedSelection() 
		{
			if(Singleton<SelectionManager>.Instance.IsSelected(SelectableObject.gameObject))
			{
				OnObjectSelected();
			}
		}
		
		void ISelectionSubscriber.OnManagedDeselection()
		{
		}
	
		bool ISelectionSubscriber.IsActive()
		{
			return true;
		}
	
		protected abstract void OnObjectSelected();
	}
}
