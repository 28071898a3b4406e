using UnityEngine;

/// <summary>
/// Owns the background music source. Volumes are scaled by the saved music setting.
/// </summary>
public class PawPatrol_Music : UpdateableBehaviour
{
	#region Members
	public AudioSource mBackgroundMusicSource;
	private bool mPlayingWhenPaused;
	#endregion

	#region Methods
	/// <summary>
	/// Remembers whether music was playing so Resume restarts only what Pause stopped.
	/// </summary>
	public void Pause()
	{
		mPlayingWhenPaused = mBackgroundMusicSource.isPlaying;
		mBackgroundMusicSource.Pause();
	}

	public void Resume()
	{
		if(mPlayingWhenPaused)
			mBackgroundMusicSource.Play();
	}

	public void SetVolume(float aVolume)
	{
		mBackgroundMusicSource.volume = aVolume * PawPatrol_Settings.BackgroundMusicVolume;
	}

	/// <summary>
	/// Replaces the current music and plays the new clip from its start; the level-complete sting
	/// is passed with aLoop false, so isPlaying goes false when it ends.
	/// </summary>
	public void SetBackgroundMusicClip(AudioClip aClip, bool aLoop = true)
	{
		mBackgroundMusicSource.Stop();
		mBackgroundMusicSource.clip = aClip;
		mBackgroundMusicSource.loop = aLoop;
		mBackgroundMusicSource.Play();
	}
	#endregion
}
