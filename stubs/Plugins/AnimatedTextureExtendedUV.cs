// Stand-in for the sprite-sheet animator (AnimatedTextureExtendedUV): named clips of sheet cells stepped at fps in scaled time.
using System.Collections.Generic;
using UnityEngine;

// A clip runs frameCount cells (where on the sheet is not kept); at its end it loops, goes on to its
// next clip, or holds its last cell. The current cell is readable (currentAnimation, currentFrame).
public class AnimatedTextureExtendedUV : MonoBehaviour
{
	class Clip { public int frames; public bool loop; public string next; }

	public int fps = 25;
	public int rowCount = 1;
	public int colCount = 1;
	public string currentAnimation;
	public int currentFrame;

	Dictionary<string, Clip> mClips = new Dictionary<string, Clip>();
	float mTime;

	public void AddAnimation(string aName, int aRow, int aCol, int aFrameCount, bool aLoop, string aNext)
	{
		mClips[aName] = new Clip { frames = aFrameCount, loop = aLoop, next = aNext };
	}

	public void PlayAnimation(string aName)
	{
		currentAnimation = aName;
		currentFrame = 0;
		mTime = 0f;
	}

	void Update()
	{
		Clip c;
		if (currentAnimation == null || !mClips.TryGetValue(currentAnimation, out c)) return;
		mTime += Time.deltaTime;
		int frame = Mathf.FloorToInt(mTime * fps);
		if (frame < c.frames) { currentFrame = frame; return; }
		if (c.loop) { mTime -= c.frames / (float)fps; currentFrame = frame % c.frames; }
		else if (!string.IsNullOrEmpty(c.next)) PlayAnimation(c.next);
		else currentFrame = c.frames - 1;
	}
}
