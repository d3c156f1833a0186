/*
 * Pulses the color of every renderer under this object while it is selected, and fades it back
 * after deselection. Selection sets IsPulsing, which restarts the timer. Update then drives a 0–1
 * lerp value along a sine wave and writes the blended color to each renderer's material. After
 * deselection, it lowers the lerp to 0 at a rate set by frequency and disableSpeed.
 */
using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.InputHandling;

namespace Belsavel.Game {
	public class SelectionPulsingEffect : MonoBehaviour, ISelectionSubscriber
	{
		
		float timer = 0.0f;
		
		float lerp;
		
		bool isPulsing = false;
		bool IsPulsing
		{
			get { return isPulsing; }
			set {
				isPulsing = value;
				
				// if this is going to be active, start timer over again.
				// since we may have reached the limit
				if ( isPulsing ) {
					timer = 0.0f;
				}
			}
		}
		
		public Color colorStart = Color.black;
		public Color colorEnd = Color.gray;
		public float frequency = 1.0f;
		public float disableSpeed = 0.75f;
		
		private static float pi4 = Mathf.PI * 4.0f;
		
		void Start() 
		{
			// Each channel is raised by 1 once, so the colors blended are the Inspector values
			// plus one, above the usual 0–1 range.
			this.colorStart = new Color(this.colorStart.r + 1.0f,this.colorStart.g + 1.0f,this.colorStart.b + 1.0f,this.colorStart.a);
			this.colorEnd = new Color(this.colorEnd.r + 1.0f,this.colorEnd.g + 1.0f,this.colorEnd.b + 1.0f,this.colorEnd.a);
		}

		#region ISelectionSubscriber implementation
		
		public void OnManagedSelection ()
		{
			this.IsPulsing = true;
		}
		
		public void OnManagedDeselection ()
		{
			this.IsPulsing = false;
		}
		
		public bool IsActive ()
		{
			return this.enabled;
		}
		
		#endregion
		
		void UpdateMaterials()
		{
			Renderer[] renderers = GetComponentsInChildren< Renderer >();
			if ( renderers == null ) { return; }
			foreach( Renderer r in renderers )
			{
				r.material.color = Color.Lerp( colorStart, colorEnd, lerp );
			}
		}
		
		void Update () 
		{
			if ( this.frequency == 0 ) { return; }
			
			if ( this.IsPulsing ) 
			{
				this.timer += Time.deltaTime;
				// pi4 covers two sine cycles per unit of time, so frequency 1 gives two pulses per
				// second.
				this.lerp = Mathf.Sin(this.timer * SelectionPulsingEffect.pi4 * this.frequency) * 0.5f + 0.5f;
				UpdateMaterials();
			}
			else if ( lerp != 0 )
			{
				// fade the colors back out once we are no longer pulsing
				lerp = Mathf.Clamp( lerp - Time.deltaTime * pi4 * frequency * disableSpeed, 0.0f, 1.0f );
				UpdateMaterials();
			}
		}
	}
}
