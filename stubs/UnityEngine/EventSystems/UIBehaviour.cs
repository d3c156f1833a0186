// Stands in for the Unity engine: the base of the UI components, with the engine messages as
// overridable members.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() {}

		protected virtual void OnEnable() {}

		protected virtual void OnDisable() {}

		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}
}
