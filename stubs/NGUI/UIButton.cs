// Stand-in for the UI plug-in (NGUI, the project's modified copy): UIButtonColor and UIButton. The host's tap sends OnPress/OnClick here.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Pressed, Disabled }

	public Color pressed = new Color(0.7f, 0.7f, 0.7f, 1f);   // a darker shade while held
	public Color disabledColor = Color.grey;
	public bool allowColorChange = true;   // project addition: false keeps the widget colour as the scripts set it

	bool mInit;
	Color mDefaultColor;

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	UIWidget Widget { get { return GetComponent<UIWidget>(); } }

	protected virtual void Start() { Init(); }

	// The widget colour at Start (or when first needed before that), as NGUI takes it.
	void Init()
	{
		if (mInit) return;
		mInit = true;
		UIWidget w = Widget;
		mDefaultColor = w != null ? w.color : Color.white;
	}

	public virtual void SetState(State aState, bool aInstant)
	{
		Init();
		UIWidget w = Widget;
		if (!allowColorChange || w == null) return;
		switch (aState)
		{
		case State.Pressed: w.color = pressed; break;
		case State.Disabled: w.color = disabledColor; break;
		default: w.color = mDefaultColor; break;
		}
	}

	protected virtual void OnPress(bool aPressed)
	{
		if (isEnabled) SetState(aPressed ? State.Pressed : State.Normal, false);
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// Enabled = behaviour enabled and its collider on; setting it switches the collider (or, without one, the behaviour).
	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null)
			{
				col.enabled = value;
				SetState(value ? State.Normal : State.Disabled, false);
			}
			else enabled = value;
		}
	}

	protected virtual void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}
