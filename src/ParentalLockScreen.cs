using UnityEngine;
using strange.extensions.signal.impl;

/// <summary>
/// Parents-only gate in front of a purchase. It shows three random digits written as words, and
/// only tapping those digits in order passes. A wrong digit starts over with new numbers. Closing
/// hides the gate and reports it; on success the listener hides it.
/// </summary>
public class ParentalLockScreen : MonoBehaviour
{
	#region Members
	static readonly string[] NUMBER_WORDS = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine" };
	const int CODE_LENGTH = 3;

	/// <summary>
	/// One button per digit, indexed by the digit it enters.
	/// </summary>
	public UIButton[] mDigitButtons;
	public UIButton mCloseButton;
	public UILabel mNumbersLabel;

	public Signal sigParentalSuccess = new Signal();
	public Signal sigWindowClosed = new Signal();

	private string mCode = string.Empty;
	private string mEntered = string.Empty;
	#endregion

	#region Methods
	/// <summary>
	/// Runs on first activation, so the buttons are hooked once even if the gate starts hidden.
	/// </summary>
	void Awake()
	{
		for(int i = 0; i < mDigitButtons.Length; i++)
		{
			int lDigit = i;
			mDigitButtons[i].onClick.Add(new EventDelegate(delegate { DigitPressed(lDigit); }));
		}
		mCloseButton.onClick.Add(new EventDelegate(Close));
	}

	public void Show()
	{
		NewChallenge();
		gameObject.SetActive(true);
	}

	private void NewChallenge()
	{
		mCode = string.Empty;
		mEntered = string.Empty;
		string lWords = string.Empty;
		for(int i = 0; i < CODE_LENGTH; i++)
		{
			int lDigit = Random.Range(0, 10);
			mCode += lDigit;
			lWords += (i > 0 ? ", " : string.Empty) + NUMBER_WORDS[lDigit];
		}
		mNumbersLabel.text = lWords;
	}

	private void DigitPressed(int aDigit)
	{
		mEntered += aDigit;
		if(!mCode.StartsWith(mEntered))
			NewChallenge();
		else if(mEntered.Length == CODE_LENGTH)
			sigParentalSuccess.Dispatch();
	}

	private void Close()
	{
		gameObject.SetActive(false);
		sigWindowClosed.Dispatch();
	}
	#endregion
}
