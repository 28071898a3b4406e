using UnityEngine;

public class PawPatrol_Tutorial : MonoBehaviour {


	public AudioClip[] tutorialClips;
	public AudioSource source;
	private int currentScreen;

	public UITexture texture;
	public Texture[] slides;

	public int delay_time;
	private int delaying;

	
	// Use this for initialization
	void Start () {

		StartTutorial ();
	}

	public void StartTutorial()
	{
		currentScreen = 0;
		ShowNextScreen ();
	}



	//show the first screen
	//play the audio clip that corresponds with it
	void ShowNextScreen()
	{
		// Screen indexes 1 and 4–7 keep the previous slide while their narration plays; only 0, 2
		// and 3 change the picture.
		switch (currentScreen) 
		{
			case 0:
			texture.mainTexture = slides [0];
			break;
			case 2:
			texture.mainTexture = slides [1];
			break;
			case 3:
			texture.mainTexture = slides [2];
			break;
		}


		PlayNextClip ();
	}

	/// <summary>
	/// Needs at least this many entries in tutorialClips; indexes 0 to 7 are used.
	/// </summary>
	static int TOTAL_SCREENS = 8;

	void PlayNextClip()
	{

		source.clip = tutorialClips [currentScreen];
		source.Play ();
	}


	// Update is called once per frame
	void Update () {
		//if the current clip is done playing
		//show the next screen
		if (delaying > 0) {
			delaying--;
			return;
		}

		// Advances when the current clip ends, or at once if a clip fails to play.
		if (!source.isPlaying) {
			
			currentScreen++;
			//end the tutorial when complete
			if (currentScreen == TOTAL_SCREENS) {
				TutorialComplete ();
			} else {
				ShowNextScreen ();
			}
		}
	}

	void TutorialComplete()
	{

		//load the next appropriate map
		switch (PawPatrol_Globals.SELECTED_LEVEL) {
			case PawPatrol_Globals.SelectedLevel.Train:
				PawPatrol_Globals.SwitchLevel ("trainPrototype");
				break;
			case PawPatrol_Globals.SelectedLevel.Mountain:
				PawPatrol_Globals.SwitchLevel ("mountainPrototype");
				break;
			case PawPatrol_Globals.SelectedLevel.Dock:
				PawPatrol_Globals.SwitchLevel ("pierPrototype");
				break;
			case PawPatrol_Globals.SelectedLevel.Downtown:
				PawPatrol_Globals.SwitchLevel ("downtownPrototype");
				break;
		}

	}

}
