/*
 * Pairs a loaded audio clip with the volume requested when it was loaded.
 */
using UnityEngine;

public class PawPatrol_LoadedSound
{
	public AudioClip mClip;
	public float mVolume;
	
	public PawPatrol_LoadedSound(AudioClip aClip, float aVolume)
	{
		mClip = aClip;
		mVolume = aVolume;
	}
}
