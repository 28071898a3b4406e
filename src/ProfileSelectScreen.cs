using UnityEngine;

/// <summary>
/// The saved-game slots. A tap on a slot loads that profile, creating it when the slot is empty,
/// and goes on to the intro. Delete asks first; YES clears the slot, NO keeps it.
/// </summary>
public class ProfileSelectScreen : MonoBehaviour
{
	#region Members
	/// <summary>
	/// One label per slot, indexed by the profile index; each shows the saved name.
	/// </summary>
	public UILabel[] mSlotLabels;
	/// <summary>
	/// The ARE_YOU_SURE panel with its YES and NO buttons.
	/// </summary>
	public GameObject mConfirmPanel;

	private int mDeleteIndex;
	#endregion

	#region Methods
	void Start()
	{
		mConfirmPanel.SetActive(false);
		ShowNames();
	}

	private void ShowNames()
	{
		for(int i = 0; i < mSlotLabels.Length; i++)
			mSlotLabels[i].text = SavedName(i);
	}

	/// <summary>
	/// Empty for a slot never saved and for a cleared one, whose name is blank.
	/// </summary>
	private string SavedName(int aIndex)
	{
		return PawPatrol_User.ProfileExists(aIndex) ? PawPatrol_User.GetUserName(aIndex) : string.Empty;
	}

	public void SlotClicked(int aIndex)
	{
		bool lEmpty = string.IsNullOrEmpty(SavedName(aIndex));
		PawPatrol_User.LoadUserData(aIndex);
		if(lEmpty)
		{
			// CreateProfile writes under the index just loaded; the reload picks up the new name.
			PawPatrol_User.CreateProfile("Player " + (aIndex + 1), new PawPatrol_AchievementManager());
			PawPatrol_User.LoadUserData(aIndex);
		}
		PawPatrol_Globals.SwitchLevel("IntroScene");
	}

	public void DeleteClicked(int aIndex)
	{
		mDeleteIndex = aIndex;
		mConfirmPanel.SetActive(true);
	}

	public void YesClicked()
	{
		PawPatrol_User.ClearUserData(mDeleteIndex);
		mConfirmPanel.SetActive(false);
		ShowNames();
	}

	public void NoClicked()
	{
		mConfirmPanel.SetActive(false);
	}
	#endregion
}
