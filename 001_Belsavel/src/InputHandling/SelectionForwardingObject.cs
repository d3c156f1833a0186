namespace Belsavel.InputHandling
{
	using System.Collections.Generic;
	using UnityEngine;
	
	/// <summary>
	///  Used for forwarding Selection / Deselection events to a set of targets that implement ISelectionSubscriber
	/// </summary>
	public class SelectionForwardingObject : MonoBehaviour, ISelectionSubscriber
	{
		/// <summary>
		/// Created in Awake, or on the first add if that comes earlier. The null checks below cover calls that arrive before Awake.
		/// </summary>
		private List<ISelectionSubscriber> _forwardingTargets;
		
		private void Awake()
		{
			if(_forwardingTargets == null)
				_forwardingTargets = new List<ISelectionSubscriber>();
		}
		
		public void AddForwardingTarget(ISelectionSubscriber target)
		{
			if(_forwardingTargets == null)
				_forwardingTargets = new List<ISelectionSubscriber>();
			_forwardingTargets.Add(target);
		}
		
		public void RemoveForwardingTarget(ISelectionSubscriber target)
		{
			if(_forwardingTargets != null)
				_forwardingTargets.Remove(target);
		}
		
		public void OnManagedSelection() 
		{
			if(_forwardingTargets != null)
			{
                for(int i = 0; i < _forwardingTargets.Count; ++i)
				{
                    ISelectionSubscriber target = _forwardingTargets[i];
					
                    // Null or inactive targets are skipped, not removed.
                    if(target != null && target.IsActive())
						target.OnManagedSelection();
				}
			}
		}
		
		public void OnManagedDeselection()
		{
			if(_forwardingTargets != null)
			{
				for(int i = 0; i < _forwardingTargets.Count; ++i)
				{
                    ISelectionSubscriber target = _forwardingTargets[i];

                    if(target != null && target.IsActive())
						target.OnManagedDeselection();
				}
			}
		}
		
		public bool IsActive()
		{
			return true;
		}
	}
}
