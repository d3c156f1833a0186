/*
 * Wraps a System.Action as an IAndroidBackButtonCallback; Invoke runs that action, and Parent is
 * only stored.
 */
using System;
using UnityEngine;

namespace Belsavel.UI
{
	public class AndroidBackButtonCallback : IAndroidBackButtonCallback
	{
		public MonoBehaviour Parent { get; set; }

		System.Action _action;

		public AndroidBackButtonCallback (System.Action action)
		{
			_action = action;
		}

		public void Invoke ()
		{
			_action ();
		}
	}
}
