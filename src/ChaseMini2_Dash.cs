/*
 * Controls five dash buttons found by the names button_0 to button_4. Enabling turns on their
 * colliders, sets the NGUI state to normal and restores the saved tint. Disabling reverses all
 * three steps and greys the buttons.
 */
using UnityEngine;

public class ChaseMini2_Dash : MonoBehaviour 
{
	private const int NUM_DASH_BUTTONS = 5;
	
	private GameObject[] mDashButtons = new GameObject[NUM_DASH_BUTTONS];
	
	private Color defaultButtonColor;
	
	void Start()
	{
		for(int i = 0; i < NUM_DASH_BUTTONS; i++)
		{
			mDashButtons[i] = GameObject.Find("button_" + i);
		}
		
		// Only button 0's color is saved, so enabling gives every button that one tint.
		defaultButtonColor = mDashButtons[0].renderer.material.color;
	}
	
	public void EnableDashButtons() 
	{
		for(int i = 0; i < NUM_DASH_BUTTONS; i++)
		{
			mDashButtons[i].collider.enabled = true; 
			mDashButtons[i].GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
			mDashButtons[i].renderer.material.color = defaultButtonColor;
		}
	}
	
	public void DisableDashButtons() 
	{
		for(int i = 0; i < NUM_DASH_BUTTONS; i++)
		{
			mDashButtons[i].GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
			mDashButtons[i].collider.enabled = false;
			// A fixed opaque grey that marks the buttons as inactive. EnableDashButtons later
			// overwrites it with the saved color.
			mDashButtons[i].renderer.material.color = new Color(0.3f, 0.3f, 0.3f, 1f);
		}
	}
}
