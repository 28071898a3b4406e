// Scene IntroScene (loaded by ProfileSelectScreen): IntroCutScene's seven story lines, its skip button and press animation.
using UnityEngine;
using static Host.Build;

namespace Host
{
	[Scene("IntroScene")]
	public static class IntroSceneBuilder
	{
		public static void Build()
		{
			GameObject root = UIRoot("UI Root");
			IntroCutScene intro = Obj<IntroCutScene>("IntroCutScene", root);
			// Line k waits delay k after line k-1; the 8th step stops the voice, the 9th ends the scene.
			intro.audioClipDelays = new float[] { 0, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
			intro.bgMusicSource = Audio(Obj("Music", root));
			intro.mSoundFXPlayer = SoundFX(root);
			intro.mScreenTransition = Transition(root);
			// The press animation sits on the intro object, so its end event reaches IntroCutScene.
			Animation press = Clip(intro.gameObject, "SkipButton_Press", 0.5f, "SkipButtonAniComplete");
			intro.mSkipButton = Button("SkipButton", root, intro.SkipButtonClicked, () => press.Play("SkipButton_Press")).At(430, -320);
			Label("SkipLabel", intro.mSkipButton.gameObject, LocalizableText.SKIP);
		}
	}
}
