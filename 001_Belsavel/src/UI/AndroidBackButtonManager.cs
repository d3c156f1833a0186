/*
 * Each frame, while backButtonEnabled is set, an Escape press (Unity's Android back key) runs only
 * the handler added last. Subscribers therefore act as a stack whose top owns the press, and
 * removing the top exposes the one beneath.
 */
using System.Text;
using System;
using UnityEngine;

namespace Belsavel.UI
{
	public class AndroidBackButtonManager : Singleton<AndroidBackButtonManager>
	{
		public bool backButtonEnabled = true;

		/// <summary>
		/// Seeding with an empty lambda keeps the invocation list non-empty, so taking its last
		/// entry never fails; with no other subscriber, a press does nothing.
		/// </summary>
		private event Action _androidBackButtonPressedStack = () => { };
		
		public event Action AndroidBackButtonPressedStack {
			add { _androidBackButtonPressedStack += value; }
			remove { _androidBackButtonPressedStack -= value; }
		}

		void Update()
		{
			if (!backButtonEnabled)
			{
				return;
			}

			if(Input.GetKeyDown(KeyCode.Escape)) {
				TriggerLatestBackButtonAction();
			}
		}

		void TriggerLatestBackButtonAction() {
			Delegate[] delegates = _androidBackButtonPressedStack.GetInvocationList();
			Delegate latestDelegate = delegates[delegates.Length - 1];
			latestDelegate.DynamicInvoke();
		}

		public override string ToString ()
		{
			StringBuilder stringBuilder = new StringBuilder("Stack:");
			foreach (Delegate d in _androidBackButtonPressedStack.GetInvocationList())
				stringBuilder.Append(d.Target + "\n");
			
			return stringBuilder.ToString();
		}
	}
}
