/*
 * Deactivates its GameObject at the end of the frame in which Start runs, then removes itself;
 * calling Remove first cancels this.
 */
using System.Collections;
using UnityEngine;

namespace Belsavel.UI
{
	public class DelayedDeactivate : MonoBehaviour
	{
		public void Remove ()
		{
			StopAllCoroutines ();
			Destroy (this);
		}

		void Start ()
		{
			StartCoroutine (DeactivateCoroutine ());
		}

		IEnumerator DeactivateCoroutine ()
		{
			yield return new WaitForEndOfFrame ();

			gameObject.SetActive (false);
			Destroy (this);
		}
	}
}
