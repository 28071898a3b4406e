// Stand-in for the sprite-sheet animator (AnimatedTextureExtendedUV): named clips of sheet cells stepped at fps in scaled time.
using System.Collections.Generic;
using UnityEngine;

// A clip starts at (row, column) and runs frameCount cells along the rows; at its end it loops, goes on to its
// next clip, or holds its last cell. The current cell is readable (currentAnimation, currentFrame, currentRow/Col).
public class AnimatedTextureExtendedUV : MonoBehaviour
{
	class Clip { public int row, col, frames; public bool loop; public string next; }

	public int fps = 25;
	public int rowCount = 1;
	public int colCount = 1;
	public string currentAnimation;
	public int currentFrame;

	Dictionary<string, Clip> mClips = new Dictionary<string, Clip>();
	float mTime;

	public void AddAnimation(string aName, int aRow, int aCol, int aFrameCount, bool aLoop, string aNext)
	{
		mClips[aName] = new Clip { row = aRow, col = aCol, frames = aFrameCount, loop = aLoop, next = aNext };
	}

	public void PlayAnimation(string aName)
	{
		currentAnimation = aName;
		currentFrame = 0;
		mTime = 0f;
	}

	int Cell { get { Clip c = mClips[currentAnimation]; return c.row * colCount + c.col + currentFrame; } }
	public int currentRow { get { return Cell / colCount; } }
	public int currentCol { get { return Cell % colCount; } }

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
