/*
 * Back-key callback that asks before quitting: it builds a message dialog from localized app
 * strings and presents it immediately.
 */
using Belsavel.Core;
using GameContext = Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.UI
{
	public class AndroidBackButtonCallbackQuit : IAndroidBackButtonCallback
	{
		public MonoBehaviour Parent { get; set; }

		public void Invoke ()
		{
			string yesButtonCaption = GameContextModel<GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey ("ANDROID_DEFAULT_BACK_BUTTON:BUTTON");
			// Only the header, message and button caption come from the string table.
			// Application.Quit is handed over as a callback, so the app quits only if the dialog
			// invokes it.
			var messageController = new MessageViewController (
				                        GameContextModel<GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey ("ANDROID_DEFAULT_BACK_BUTTON:HEADER"),
				                        GameContextModel<GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey ("ANDROID_DEFAULT_BACK_BUTTON:MESSAGE"),
				                        "MessageDialog",
				                        yesButtonCaption, null,
				                        Application.Quit,
				                        null,
				                        false,
				                        true,
				                        true);
			
			MessageViewController.Present (messageController, ViewPresentation.Immediate);
		}
	}
}
