/*
 * Starts or stops one particle system from the TargetEffect array, chosen by an int index; nothing
 * happens while the array is unset.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public class SimpleAnimEventPS : MonoBehaviour 
	{
		public ParticleSystem[] TargetEffect;

		public void PlayEffect(int effectIndex)
		{
			if (TargetEffect == null)
				return;
			
			TargetEffect[effectIndex].Play();
		}

		public void StopEffect(int effectIndex)
		{
			if (TargetEffect == null)
				return;
			
			TargetEffect[effectIndex].Stop();
		}
	}
}
