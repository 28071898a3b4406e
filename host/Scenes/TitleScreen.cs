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
			GameObject root = UIRoot("UI Root");
			TitleScreen title = Obj<TitleScreen>("TitleScreen", root);
			// 10 delays: the 8 cues play, then the 9th step stops the voice and the 10th ends the sequence.
			title.audioClipDelays = new float[] { 0, 1, 3, 3, 3, 3, 3, 3, 1, 1 };
			title.bgMusicSource = Audio(Obj("Music", root), "title_music", 60);
			title.bgMusicSource.loop = true;
			title.mSoundFXPlayer = SoundFX(root);
			title.mScreenTransition = Transition(root);

			// The press animation sits on the title object, so its end event reaches TitleScreen.
			Animation press = Clip(title.gameObject, "PlayButton_Press", 0.5f, "PlayButtonAniComplete");
			title.playButton = Button("PlayButton", root, title.PlayButtonClicked, () => press.Play("PlayButton_Press")).At(0, -250);
			Label("PlayLabel", title.playButton.gameObject, LocalizableText.PLAY);
			title.privacyButton = Button("PrivacyButton", root).At(-430, -320);
			Label("PrivacyLabel", title.privacyButton.gameObject, LocalizableText.PRIVACY);
			// The "more" button is hidden at start, and the credits button takes its place.
			title.moreDordaTixButton = Button("MoreButton", root).At(-430, 320);
			title.mContentRequester = Obj<PlayHavenContentRequester>("ContentRequester", root);
			title.mContentRequester.placement = "more_games";
			title.ryder = Obj<Animator>("Ryder", root);
			title.everest = Obj("Everest", root);
			string[] pups = { "Chase", "Marshall", "Skye", "Rubble", "Rocky", "Zuma" };
			title.mPupAnimations = new Animation[pups.Length];
			for (int i = 0; i < pups.Length; i++)
			{
				title.mPupAnimations[i] = Clip(Obj(pups[i], root), "Title_Screen_Idle", 2f);
				Clip(title.mPupAnimations[i].gameObject, "Idle", 2f);
			}

			// Each panel fades in and out by its TweenAlpha (off until a button plays it), wired to the buttons as in the scene.
			PrivacyModal modal = Obj<PrivacyModal>("PrivacyModal", root);
			TweenAlpha modalFade = Fade(modal.gameObject);
			title.privacyButton.onClick.Add(new EventDelegate(modalFade.PlayForward));
			PrivacyPolicyScreen policy = Obj<PrivacyPolicyScreen>("PrivacyPolicyScreen", modal.gameObject);
			TweenAlpha policyFade = Fade(policy.gameObject);
			policy.webViewFactory = policy.gameObject.AddComponent<WebViewFactory>();
			policy.mPrivacyModal = modal;
			policy.closeButton = Button("PrivacyPolicyCloseButton", policy.gameObject, policy.CloseButtonClicked, policyFade.PlayReverse).At(430, 200);
			EULAScreen eula = Obj<EULAScreen>("EULAScreen", modal.gameObject);
			TweenAlpha eulaFade = Fade(eula.gameObject);
			eula.webViewFactory = eula.gameObject.AddComponent<WebViewFactory>();
			eula.mPrivacyModal = modal;
			eula.closeButton = Button("EULACloseButton", eula.gameObject, eula.CloseButtonClicked, eulaFade.PlayReverse).At(430, 60);
			modal.privacyPolicyScreen = policy;
			modal.eulaScreen = eula;
			modal.privacyButton = Button("PrivacyPolicyButton", modal.gameObject, modal.PrivacyButtonClicked, policy.Show, policyFade.PlayForward).At(-150, 0);
			Label("PrivacyPolicyLabel", modal.privacyButton.gameObject, LocalizableText.PRIVACY_POLICY);
			modal.eulaButton = Button("EULAButton", modal.gameObject, modal.EULAButtonClicked, eula.Show, eulaFade.PlayForward).At(150, 0);
			Label("EULALabel", modal.eulaButton.gameObject, LocalizableText.EULA);
			modal.closeButton = Button("PrivacyCloseButton", modal.gameObject, modal.CloseButtonClicked, modalFade.PlayReverse).At(300, 200);
			title.privacyModal = modal;

			CreditsScreen credits = Obj<CreditsScreen>("CreditsScreen", root);
			credits.gameObject.AddComponent<UIWidget>();
			TweenAlpha creditsFade = Fade(credits.gameObject);
			credits.mScrollView = Obj<UIScrollView>("CreditsScrollView", credits.gameObject);
			Obj("ContentContainer", credits.mScrollView.gameObject);
			credits.source = title.bgMusicSource;
			UIButton close = Button("CreditsCloseButton", credits.gameObject, credits.CloseButtonClicked, creditsFade.PlayReverse).At(430, 320);
			credits.mBtnPress = Audio(close.gameObject, "audio/fx/button_press", 0.3f);
			credits.mBtnPress.playOnAwake = false;
			title.creditsScreen = credits;
			title.creditsButton = Button("CreditsButton", root, credits.Show, creditsFade.PlayForward).At(-430, 320);
			Label("CreditsLabel", title.creditsButton.gameObject, LocalizableText.CREDITS);
		}

		/// <summary>A fade from 0 to 1 over 0.25 s on the panel's alpha (a UIPanel unless a widget holds it), off until played.</summary>
		static TweenAlpha Fade(GameObject aObj)
		{
			if (aObj.GetComponent<UIRect>() == null) aObj.AddComponent<UIPanel>();
			TweenAlpha t = aObj.AddComponent<TweenAlpha>();
			t.from = 0;
			t.duration = 0.25f;
			t.enabled = false;
			return t;
		}
	}
}
