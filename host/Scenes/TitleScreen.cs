// Scene TitleScreen: the title, its voice cues, the play button and its press animation, the privacy modal
// (privacy policy and EULA pages) and the credits panel.
using UnityEngine;
using PlayHaven;
using static Host.Build;

namespace Host
{
	[Scene("TitleScreen")]
	public static class TitleScreenBuilder
	{
		public static void Build()
		{
			GameObject root = Obj("UI Root");
			TitleScreen title = Obj<TitleScreen>("TitleScreen", root);
			// 10 delays: the 8 cues play, then the 9th step stops the voice and the 10th ends the sequence.
			title.audioClipDelays = new float[] { 0, 1, 3, 3, 3, 3, 3, 3, 1, 1 };
			title.bgMusicSource = Audio(Obj("Music", root), "title_music", 60);
			title.bgMusicSource.loop = true;
			title.mSoundFXPlayer = SoundFX(root);
			title.mScreenTransition = Transition(root);

			// The press animation sits on the title object, so its end event reaches TitleScreen.
			Animation press = Clip(title.gameObject, "PlayButton_Press", 0.5f, "PlayButtonAniComplete");
			title.playButton = Button("PlayButton", root, title.PlayButtonClicked, () => press.Play("PlayButton_Press"));
			Label("PlayLabel", title.playButton.gameObject, LocalizableText.PLAY);
			title.privacyButton = Button("PrivacyButton", root);
			Label("PrivacyLabel", title.privacyButton.gameObject, LocalizableText.PRIVACY);
			title.moreDordaTixButton = Button("MoreButton", root);
			title.mContentRequester = Obj<PlayHavenContentRequester>("ContentRequester", root);
			title.ryder = Obj<Animator>("Ryder", root);
			title.everest = Obj("Everest", root);
			string[] pups = { "Chase", "Marshall", "Skye", "Rubble", "Rocky", "Zuma" };
			title.mPupAnimations = new Animation[pups.Length];
			for (int i = 0; i < pups.Length; i++)
			{
				title.mPupAnimations[i] = Clip(Obj(pups[i], root), "Title_Screen_Idle", 2f);
				Clip(title.mPupAnimations[i].gameObject, "Idle", 2f);
			}

			PrivacyModal modal = Obj<PrivacyModal>("PrivacyModal", root);
			modal.gameObject.AddComponent<TweenAlpha>();
			PrivacyPolicyScreen policy = Obj<PrivacyPolicyScreen>("PrivacyPolicyScreen", modal.gameObject);
			policy.gameObject.AddComponent<TweenAlpha>();
			policy.webViewFactory = policy.gameObject.AddComponent<WebViewFactory>();
			policy.mPrivacyModal = modal;
			policy.closeButton = Button("PrivacyPolicyCloseButton", policy.gameObject, policy.CloseButtonClicked);
			EULAScreen eula = Obj<EULAScreen>("EULAScreen", modal.gameObject);
			eula.gameObject.AddComponent<TweenAlpha>();
			eula.webViewFactory = eula.gameObject.AddComponent<WebViewFactory>();
			eula.mPrivacyModal = modal;
			eula.closeButton = Button("EULACloseButton", eula.gameObject, eula.CloseButtonClicked);
			modal.privacyPolicyScreen = policy;
			modal.eulaScreen = eula;
			modal.privacyButton = Button("PrivacyPolicyButton", modal.gameObject, modal.PrivacyButtonClicked, policy.Show);
			Label("PrivacyPolicyLabel", modal.privacyButton.gameObject, LocalizableText.PRIVACY_POLICY);
			modal.eulaButton = Button("EULAButton", modal.gameObject, modal.EULAButtonClicked, eula.Show);
			Label("EULALabel", modal.eulaButton.gameObject, LocalizableText.EULA);
			modal.closeButton = Button("PrivacyCloseButton", modal.gameObject, modal.CloseButtonClicked);
			title.privacyModal = modal;

			CreditsScreen credits = Obj<CreditsScreen>("CreditsScreen", root);
			credits.gameObject.AddComponent<TweenAlpha>();
			credits.gameObject.AddComponent<UIWidget>();
			credits.mScrollView = Obj<UIScrollView>("CreditsScrollView", credits.gameObject);
			Obj("ContentContainer", credits.mScrollView.gameObject);
			credits.source = title.bgMusicSource;
			UIButton close = Button("CreditsCloseButton", credits.gameObject, credits.CloseButtonClicked);
			credits.mBtnPress = Audio(close.gameObject, "audio/fx/button_press", 0.3f);
			credits.mBtnPress.playOnAwake = false;
			title.creditsScreen = credits;
			title.creditsButton = Button("CreditsButton", root, credits.Show);
			Label("CreditsLabel", title.creditsButton.gameObject, LocalizableText.CREDITS);
		}
	}
}
