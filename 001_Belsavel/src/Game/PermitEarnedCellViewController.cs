/*
 * Loads a permit-earned cell prefab under a parent object and configures it from Permit. Refresh
 * does nothing until the prefab has loaded.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class PermitEarnedCellViewController : IPoolableViewController
	{
		const string kPrefabName = "PermitEarnedCell";
		public Permit Permit { get; set; }

		private GameObject _parentObject;
		private PermitEarnedCellView _view;
		/// <summary>
		/// Valid only after the prefab has loaded, because _view is null before then.
		/// </summary>
		public RectTransform PermitImageTransform { get { return _view.PermitImage.transform as RectTransform; } }

		public PermitEarnedCellViewController(Permit permit, GameObject inParent)
		{
			Permit = permit;
			_parentObject = inParent;
		}

		public void Present()
		{
			ShowView();
		}

		void ShowView()
		{
			PrefabLoader.InstantiateOnObject(_parentObject, kPrefabName, (obj) => 
			{
				_view = obj.GetComponent<PermitEarnedCellView>();
				Refresh();
				// Once the cell is in place, the loader component is removed from the parent.
				_parentObject.RemoveComponent<PrefabLoader>();
			});
		}

		/// <summary>
		/// Can be called again after Permit is replaced to redisplay the cell.
		/// </summary>
		public void Refresh()
		{
			if (_view != null)
			_view.Configure(new PermitEarnedCellViewConfig()
				{
					controller = this,
					imagePath = Permit.appItem.CellBoardItem.Thumbnail,
					quantity = Permit.quantity,
					isUniversalPermit = Permit.IsUniversal()
				});
		}

		public void Dismiss()
		{
			// The null check and reset make a second Dismiss a no-op.
			if (_view != null)
			{
				PrefabLoader.DestroyObject(_view.gameObject, kPrefabName, 5);
				_view = null;
			}
		}
	}
}
