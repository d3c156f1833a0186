/*
 * Loads the named prefab under a parent and feeds it progress numbers. SetProgressData may run
 * before or after the prefab arrives: it always stores the numbers, ReloadProgressView applies
 * them only when a view exists, and the load callback applies whatever was stored.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class ChainProgressBarViewController
	{
		private ChainProgressBarView _view;
		private string _prefabName;
		private int _progress;
		private int _progressGoal;
		
		public ChainProgressBarViewController(string prefabName)
		{
			_prefabName = prefabName; 
		}
		
		public void ShowView(GameObject parentObject)
		{
			PrefabLoader.InstantiateOnObject(parentObject, _prefabName, (GameObject obj) => {
				
				_view = obj.GetComponent<ChainProgressBarView>();
				ReloadProgressView();
				
			});
		}
		
		public void DismissView()
		{
			if(_view != null)
			{
				// The prefab is destroyed through the same loader, under the same name it was
				// loaded with.
				PrefabLoader.DestroyObject(_view.gameObject, _prefabName);
			}
		}

		public void SetProgressData(int progress, int progressGoal)
		{
			_progress = progress;
			_progressGoal = progressGoal;
			ReloadProgressView();
		}

		private void ReloadProgressView()
		{
			if(_view != null)
			{
				_view.Configure(new ChainProgressBarViewConfig()
				                {
					progress = _progress,
					progressGoal = _progressGoal
				});
			}
		}
	}
}
