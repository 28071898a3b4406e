// Stand-in for the sprite-sheet animator (AnimatedTextureExtendedUV): named clips of sheet cells stepped at fps in scaled time.
using System.Collections.Generic;
using UnityEngine;

// A clip runs frameCount cells (where on the sheet is not kept); at its end it loops, goes on to its
// next clip, or holds its last cell. The clip playing is readable (currentAnimation).
public class AnimatedTextureExtendedUV : MonoBehaviour
{
	class Clip { public int frames; public bool loop; public string next; }

	public int fps = 25;
	public int rowCount = 1;
	public int colCount = 1;
	public string currentAnimation;

	Dictionary<string, Clip> mClips = new Dictionary<string, Clip>();
	float mTime;

	public void AddAnimation(string aName, int aRow, int aCol, int aFrameCount, bool aLoop, string aNext)
	{
		mClips[aName] = new Clip { frames = aFrameCount, loop = aLoop, next = aNext };
	}

	public void PlayAnimation(string aName)
	{
		currentAnimation = aName;
		mTime = 0f;
	}

	void Update()
	{
		Clip c;
		if (currentAnimation == null || !mClips.TryGetValue(currentAnimation, out c)) return;
		mTime += Time.deltaTime;
		if (Mathf.FloorToInt(mTime * fps) < c.frames) return;
		if (c.loop) mTime -= c.frames / (float)fps;
		else if (!string.IsNullOrEmpty(c.next)) PlayAnimation(c.next);
	}
}
