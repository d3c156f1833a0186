/*
 * Keeps the controller passed to Configure and asks it to close when the close handler runs.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class SocialComingSoonView : MonoBehaviour, IConfigurable<SocialComingSoonViewController>
	{
		private SocialComingSoonViewController _controller;
		
		public void Configure(SocialComingSoonViewController inputController)
		{
			_controller = inputController;
		}
		
		public void OnClosePressed()
		{
			_controller.CloseDialog();
		}
	}
}
