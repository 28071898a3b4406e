// Scenes MissionSetupScreen* (one per support pup, as MissionSelectScreen names them): the briefing, PawPatrol_Tutorial's
// eight lines over three slides, then the selected mission's level.
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static class MissionSetupScreen
	{
		/// <summary>
		/// Builds one briefing scene for the pup name it is given. It creates the
		/// PawPatrol_Tutorial object, gives it an audio source and a child slide texture, then
		/// fills three slides and eight clips. Every asset name carries aPup; for example, "Skye"
		/// gives the slides "setup_Skye_slide0" to "setup_Skye_slide2" and the clips "setup_Skye_0"
		/// to "setup_Skye_7".
		/// </summary>
		public static void Build(string aPup)
		{
			PawPatrol_Tutorial t = Obj<PawPatrol_Tutorial>("MissionSetupScreen");
			t.source = Audio(t.gameObject);
			t.texture = Obj<UITexture>("Slide", t.gameObject);
			t.slides = new Texture[3];
			// The array lengths set the slide count (3) and the clip count (8), and each loop runs
			// to its array's Length.
			for (int i = 0; i < t.slides.Length; i++) t.slides[i] = new Texture { name = "setup_" + aPup + "_slide" + i };
			t.tutorialClips = new AudioClip[8];
			for (int i = 0; i < t.tutorialClips.Length; i++) t.tutorialClips[i] = new AudioClip("setup_" + aPup + "_" + i, 1f);
		}
	}

	/// <summary>
	/// Each scene class only forwards a fixed name, and that name goes inside every asset name
	/// verbatim. So "Chase_Downtown" yields clips such as "setup_Chase_Downtown_0", and "RockyZuma"
	/// yields "setup_RockyZuma_slide0".
	/// </summary>
	[Scene("MissionSetupScreenChase")] public static class MissionSetupScreenChase { public static void Build() { MissionSetupScreen.Build("Chase"); } }
	[Scene("MissionSetupScreenMarshall")] public static class MissionSetupScreenMarshall { public static void Build() { MissionSetupScreen.Build("Marshall"); } }
	[Scene("MissionSetupScreenSkye")] public static class MissionSetupScreenSkye { public static void Build() { MissionSetupScreen.Build("Skye"); } }
	[Scene("MissionSetupScreenRubble")] public static class MissionSetupScreenRubble { public static void Build() { MissionSetupScreen.Build("Rubble"); } }
	[Scene("MissionSetupScreenChase_Downtown")] public static class MissionSetupScreenChaseDowntown { public static void Build() { MissionSetupScreen.Build("Chase_Downtown"); } }
	[Scene("MissionSetupScreenEverest")] public static class MissionSetupScreenEverest { public static void Build() { MissionSetupScreen.Build("Everest"); } }
	[Scene("MissionSetupScreenRockyZuma")] public static class MissionSetupScreenRockyZuma { public static void Build() { MissionSetupScreen.Build("RockyZuma"); } }
}
