// Stands in for the Unity engine: the UI controls. They hold their state and fire their events when
// the state changes or when they are clicked through OnPointerClick; nothing is drawn.
using System;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite pressedSprite;
		public Sprite disabledSprite;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public SpriteState spriteState;

		// Interactable, and no enclosing canvas group forbids it.
		public virtual bool IsInteractable()
		{
			if (!interactable)
				return false;
			for (var t = transform; t != null; t = t.parent)
			{
				var group = t.GetComponent<CanvasGroup>();
				if (group != null && group.enabled && !group.interactable)
					return false;
			}
			return true;
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent {}

		[SerializeField] private ButtonClickedEvent _onClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return _onClick; }
			set { _onClick = value; }
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
				return;
			onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> {}

		public ToggleEvent onValueChanged = new ToggleEvent();

		[SerializeField] private ToggleGroup m_Group;
		[SerializeField] private bool m_IsOn;

		public ToggleGroup group
		{
			get { return m_Group; }
			set { m_Group = value; }
		}

		// A change fires onValueChanged; a toggle turned on turns the others of its group off.
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value)
					return;
				m_IsOn = value;
				if (value && m_Group != null)
					m_Group.NotifyToggleOn(this);
				onValueChanged.Invoke(value);
			}
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
				return;
			if (isOn && m_Group != null && !m_Group.allowSwitchOff)
				return;
			isOn = !isOn;
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		public bool allowSwitchOff;

		internal void NotifyToggleOn(Toggle toggle)
		{
			foreach (var other in Object.FindObjectsOfType<Toggle>().Where(t => t.group == this && t != toggle))
				other.isOn = false;
		}
	}

	public class Slider : Selectable
	{
		public float minValue = 0f;
		public float maxValue = 1f;

		[SerializeField] private float _value;

		public float value
		{
			get { return _value; }
			set { _value = Mathf.Clamp(value, minValue, maxValue); }
		}
	}

	public class InputField : Selectable
	{
		public string text = string.Empty;
	}
}
