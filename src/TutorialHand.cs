/*
 * Animates a pointing hand for a tutorial with iTween moves and scale pulses. Start hides its
 * sprite by setting the alpha to 0 and caches the alpha tween, which Show plays forward and Hide
 * plays in reverse. Show and Hide need Start to have run first.
 */
using UnityEngine;

public class TutorialHand : MonoBehaviour
{
	private UISprite mSprite;
	private TweenAlpha mFadeIn;

	#region MonoBehaviour

	void Start ()
	{
		mSprite = GetComponent<UISprite>();
		mSprite.alpha = 0;
		mFadeIn = GetComponent<TweenAlpha>();
	}

	#endregion

	#region Custom Methods

	/// <summary>
	/// Callers that omit the duration and easing get 0.5 s and linear easing.
	/// </summary>
	public void MoveTo(Vector3 aPosition, float duration = 0.5f, iTween.EaseType easeType = iTween.EaseType.linear)
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("position", aPosition, "time", duration, "easeType", easeType));
	}

	public void Click()
	{
		// Shrinks to 0.75 over 0.1 s. The second tween waits 0.1 s and then grows back to 1, so a
		// full tap takes 0.2 s.
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", .75f, "y", .75f, "time", 0.1f, "easeType", iTween.EaseType.easeOutQuad));
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.1f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutQuad));
	}
	
	public void MouseDown()
	{
		// Holds the pressed 0.75 size until MouseUp restores full scale.
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", .75f, "y", .75f, "time", 0.1f, "easeType", iTween.EaseType.easeOutQuad));
	}
	
	public void MouseUp()
	{
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.1f, "easeType", iTween.EaseType.easeOutQuad));
	}

	public void Show()
	{
		mFadeIn.PlayForward();
	}

	public void Hide()
	{
		mFadeIn.PlayReverse();
	}
	#endregion


}
