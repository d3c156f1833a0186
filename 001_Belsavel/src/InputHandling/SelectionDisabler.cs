/*
 * Disables the selection manager for the life of a using block, and its deselection too when
 * asked. Meanwhile it sets TappableObject's tap event prefix to the mode's SelectionMode; Dispose
 * re-enables selection and clears the prefix.
 */
namespace Belsavel.InputHandling
{
	using System;
	
	/// <summary>
	/// Usage
	/// using(new SelectionDisabler(mode))
	/// {
	/// }
	/// </summary>
	public class SelectionDisabler : IDisposable 
	{
		private ISelectionMode _mode;
		private bool _disableDeselection;
		
		public SelectionDisabler(ISelectionMode mode, bool disableDeselection = false)
		{
			_mode = mode;
			_disableDeselection = disableDeselection;
			SetSelectionActive(false);
		}
		
		private void SetSelectionActive(bool active)
		{
			// Dispose sets these flags to true, not to their earlier values, and touches
			// deselection only when it was disabled here.
			Singleton<SelectionManager>.Instance.enabled = active;
			
			if(_disableDeselection)
				Singleton<SelectionManager>.Instance.deselectionEnabled = active;
			
			TappableObject.tapEventPrefix = string.Empty;
			
            if (!active)
				TappableObject.tapEventPrefix = _mode.SelectionMode;
		}
		
		public void Dispose()
		{
			SetSelectionActive(true);
		}
	}
}
