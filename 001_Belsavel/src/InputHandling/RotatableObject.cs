/*
 * Turns an object about the world Y axis in 90-degree steps, animated across frames. RotateObject
 * picks a target snapped to a multiple of 90 and starts the animation; Update eases the angle
 * along rotateCurve and also starts turns from the arrow keys. If a child named Pivot exists, the
 * child is turned instead, and at the end the parent takes the final angle while the child is
 * reset. When a turn finishes, OnObjectRotated is sent to the listener or to this object.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;

	public class RotatableObject : MonoBehaviour
	{
		private const string kPivotName = "Pivot";

		public float rotateSpeed = 7f;
		public AnimationCurve rotateCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
		public GameObject listener;

		protected bool _rotating;
		protected float _startAngle;
		protected float _targetAngle;
		protected float _lerp;
		
		private Transform _rotationPivot;
	
		private void Start()
		{
			_rotationPivot = transform.Find(kPivotName);
		}
		
		protected void Update()
		{
			if(Input.GetKeyDown(KeyCode.RightArrow))
				RotateObject();
			else if(Input.GetKeyDown(KeyCode.LeftArrow))
				RotateObject(-90);
				
			if(_rotating)
			{
				// Progress grows by elapsed time times rotateSpeed, so at 7 a turn takes about 1/7
				// s whatever the frame rate.
				_lerp = Mathf.Clamp(_lerp + Time.deltaTime * rotateSpeed, 0f, 1f);
				
				float angle = Mathf.LerpAngle(_startAngle, _targetAngle, rotateCurve.Evaluate(_lerp));

				if(_rotationPivot != null)
                {
					_rotationPivot.rotation = Quaternion.Euler(0, angle, 0);
                }
				else
				{
					transform.rotation = Quaternion.Euler(0, angle, 0);
				}

				if(_lerp >= 1)
				{
					_rotating = false;
					// Hands the final angle to the parent and zeroes the pivot, because
					// RotateObject reads the next start angle from this transform.
					if(_rotationPivot != null)
					{
						transform.rotation = Quaternion.Euler(0, _targetAngle, 0);
						_rotationPivot.localRotation = Quaternion.identity;
					}
					NotifyListener();
				}
			}
		}

		public void RotateObject(float angle = 90f)
		{
			// A request made during a turn is dropped, not queued.
			if(_rotating) return;
	
			_lerp = 0f;
			_rotating = true;
			// For example, a start of 88 plus 90 gives 178; 178/90 rounds to 2, so the target is
			// 180. LerpAngle then takes the shorter way round.
			_startAngle = gameObject.transform.rotation.eulerAngles.y;
			
			// target is a 90 degree increment based on the current angle, because in some instances
			// elements can start a little off from their intended angle / target, i.e. 0, 90, 180, 270
			_targetAngle = (int)(Mathf.Round((_startAngle + angle) / 90f) * 90f);
		}
		
		/// <summary>
		/// Finishes at once, resetting a pivot's partial rotation.
		/// </summary>
		protected void SnapToTarget()
		{
			// Does nothing when no turn is running.
			if(_rotating)
			{
				_rotating = false;
				transform.rotation = Quaternion.Euler(0, _targetAngle, 0);
				if(_rotationPivot != null)
					_rotationPivot.localRotation = Quaternion.identity;
				NotifyListener();
			}
		}
	
		protected void NotifyListener()
		{
			GameObject listenerObject = (listener != null) ? listener : gameObject;
			listenerObject.SendMessage("OnObjectRotated", this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
