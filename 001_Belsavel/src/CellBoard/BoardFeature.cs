using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Base for board features. Each one rebuilds its state from the board model when board data
	/// changes and once on the first context update.
	/// </summary>
	public abstract class BoardFeature : MonoBehaviour
	{
		private void Awake()
		{
			// Cleared before subscribing, so the first context update always triggers a reload
			// even without a board key.
			this.Initialized = false;
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			HandleAwake();
		}
		
		private void Start()
		{
			HandleStart();
		}
		
		private void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			HandleOnDestroy();
		}
		
		protected bool Initialized { get; set; }
		
		#region Hooks
		protected virtual void HandleAwake()
		{
		}
		
		protected virtual void HandleStart()
		{	
		}
		
		protected virtual void HandleOnDestroy()
		{
		}
		#endregion
		
		// BoardFeatures fetch their state directly from the BoardModel and not 
		// from their respective models.  The model classes are used as a utility 
		// for the features, but it maintains no state.
		// When operating off of user-data the features shouldn't update their
		// state until they hear about the updated models/board.
		private void HandleOnGameContextUpdated(Dictionary<string,object> updatedKeys)
        {
			// Data is reloaded on the first update of any kind, and after that only when the board
			// key changes.
			if (updatedKeys.ContainsKey("Board") || !this.Initialized)
			{
				this.Initialized = true;
				ReloadData();
			}
		}
		
		// Reload the features state using data from the model.
		protected abstract void ReloadData();
	}
}
