using UnityEngine;

/// <summary>
/// Loads assets by path, relative to a Resources folder and without extension. A path that holds
/// nothing of the type gives null.
/// </summary>
public class ResourceLoader
{
	public static GameObject GETPREFAB(string aPath)
	{
		return Resources.Load(aPath, typeof(GameObject)) as GameObject;
	}

	public static AudioClip GETAUDIOCLIP(string aPath)
	{
		return Resources.Load(aPath, typeof(AudioClip)) as AudioClip;
	}
}
