/*
 * Links the main canvas snapshot to this object's view. When the view finishes showing,
 * MainCanvasSnapshotter pauses and displays. When the view begins hiding, it resumes and hides. A
 * ViewShowHideHelper is added if missing.
 */
using UnityEngine;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;

namespace Belsavel.CameraTools
{
	public class PauseCameraWhenShowingView : MonoBehaviour, IViewShowEndSubscriber, IViewHideBeginSubscriber
	{
		ViewShowHideHelper _viewShowHideHelper;

		void Awake()
		{
			_viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
			_viewShowHideHelper.Subscribe(this);
		}

		public void OnViewShowEnd(GameObject view)
		{
			MainCanvasSnapshotter.PauseAndDisplay();
		}

		public void OnViewHideBegin(GameObject view)
		{
			MainCanvasSnapshotter.ResumeAndHide();
		}

		void OnDestroy()
		{
			_viewShowHideHelper.Unsubscribe(this);
		}
	}
}
