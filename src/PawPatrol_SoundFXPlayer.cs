/*
 * Plays named sound effects on one main audio source that runs clips in sequence from a queue,
 * plus ten extra sources for overlapping one-shots. Each name in the clip table holds one loaded
 * sound or, after repeated loads, a list from which playback picks at random. Update advances the
 * queue each frame and dispatches the completion signals. Background music drops to 0.6 during
 * main-source playback and returns to 0.8 when idle. init must run before any playing, since it
 * creates the queue and table.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.signal.impl;

public class PawPatrol_SoundFXPlayer : UpdateableBehaviour 
{
	public Signal signalAudioQueueComplete = new Signal();
	public Signal signalAudioClipComplete = new Signal();
	
	public AudioSource mAudioSource;
	
	public AudioSource[] mOneShotAudioSources;

	public PawPatrol_Music mBGMusic;
	
	protected List<AudioClip> mClipQueue;
	protected List<string> mClipsToLoad;
	protected Hashtable mClips;
	
	protected bool mPlayingWhenPaused;
	public bool mWasPlaying;
	protected bool mPaused;
	private static float DEFAULT_VOLUME = 0.5f;
	
	protected bool mInitialized = false;
	
	public override void Constructor(Hashtable aObject)
	{
		mBGMusic = (PawPatrol_Music)aObject["background_music"];
		init();
	}
	
	public void init()
	{		
		if(mInitialized)
		{
			return;
		}
		
		mInitialized = true;
		mClipQueue = new List<AudioClip>();
		mClips = new Hashtable();
		
		// Scaled once only, since init returns early on later calls.
		mAudioSource.volume = mAudioSource.volume * PawPatrol_Settings.SoundFXVolume;
		
		LoadClips();
		
		mWasPlaying = false;
		
		// The main source keeps playing while AudioListener.pause is set.
		mAudioSource.ignoreListenerPause = true;
		//Create One Shot Audio Sources
		mOneShotAudioSources = new AudioSource[10];
		
		for(int i=0; i < mOneShotAudioSources.Length; i++)
		{
			mOneShotAudioSources[i] = gameObject.AddComponent<AudioSource>();
		}
	}

	protected virtual void LoadClips()
	{
		
	}
	
	public void LoadAudioClipLocalizable(string aClipName, string aClipPath, float aClipVolume = 0.5f)
	{
		if(!mInitialized)
		{
			init();	
		}
		
		
		// The path is "audio/vo/" + RegionPrefix + aClipPath with no separator added, so
		// SetupInternational should run before localized clips load.
		PawPatrol_LoadedSound lLoadedSound = new PawPatrol_LoadedSound(ResourceLoader.GETAUDIOCLIP("audio/vo/" + PawPatrol_Globals.RegionPrefix + aClipPath), aClipVolume);
			
		if(lLoadedSound.mClip == null)
		{
			Debug.LogWarning("WARNING! AudioClip " + aClipName + " at  location /audio/vo/" + PawPatrol_Globals.RegionPrefix + aClipPath + " failed to load");
			return;
		}
		// A repeated name turns the single entry into a list. Loading "bark" twice gives a list of
		// two, and playback picks index Random.Range(0, 2), so 0 or 1.
		if(mClips.Contains(aClipName))
		{
			List<PawPatrol_LoadedSound> lClipList;
			if(mClips[aClipName] is List<PawPatrol_LoadedSound>)
			{
				lClipList = (List<PawPatrol_LoadedSound>)mClips[aClipName];
			}
			else
			{
				PawPatrol_LoadedSound lFirstClip = (PawPatrol_LoadedSound) mClips[aClipName];
				lClipList = new List<PawPatrol_LoadedSound>();
				lClipList.Add(lFirstClip);
				mClips[aClipName] = lClipList;
			}
			
			lClipList.Add(lLoadedSound);
		}
		else
		{
			mClips.Add(aClipName, lLoadedSound);
		}
	}
	
	public void LoadAudioClip(string aClipName, string aClipPath, float aClipVolume = 0.5f)
	{
		// Unlike the localizable loader it does not call init, so mClips must already exist, as
		// when it is called from LoadClips.
		PawPatrol_LoadedSound lLoadedSound = new PawPatrol_LoadedSound(ResourceLoader.GETAUDIOCLIP(aClipPath), aClipVolume);
			
		if(lLoadedSound.mClip == null)
		{
			Debug.Log("WARNING! AudioClip " + aClipName + " at  location " + aClipPath + " failed to load");
			return;
		}
		if(mClips.Contains(aClipName))
		{
			List<PawPatrol_LoadedSound> lClipList;
			if(mClips[aClipName] is List<PawPatrol_LoadedSound>)
			{
				lClipList = (List<PawPatrol_LoadedSound>)mClips[aClipName];
			}
			else
			{
				PawPatrol_LoadedSound lFirstClip = (PawPatrol_LoadedSound) mClips[aClipName];
				lClipList = new List<PawPatrol_LoadedSound>();
				lClipList.Add(lFirstClip);
				mClips[aClipName] = lClipList;
			}
			
			lClipList.Add(lLoadedSound);
		}
		else
		{
			mClips.Add(aClipName, lLoadedSound);
		}
	}
	
	protected void PlaySound(AudioClip aAudioClip, bool aAddToQueue, bool aOverrideQueue = false)
	{
		// While the main source is busy, an override clears the queue and starts the new clip at
		// once, a queued request is appended, and a request with neither flag is dropped. When
		// idle, the clip plays at once whatever the flags.
		if(mAudioSource.isPlaying)
		{
			// Resets to full volume, scaled by the saved effects setting as in init.
			mAudioSource.volume = PawPatrol_Settings.SoundFXVolume;
			if(aOverrideQueue)
			{
				mClipQueue.Clear();
				
				if(mBGMusic != null)
				{
					mBGMusic.SetVolume(0.6f);
				}
				mAudioSource.clip = aAudioClip;
				 
				mAudioSource.Play();
			}
			else if(aAddToQueue)
			{
				mClipQueue.Add(aAudioClip);
			}
		}
		else
		{
			if(mBGMusic != null)
			{
				mBGMusic.SetVolume(0.6f);
			}
			mAudioSource.clip = aAudioClip;
			mAudioSource.Play();
		}
	}
	
	
	
	public void PlaySoundFX(string aClipName, bool aAddToQueue = false, bool aOverrideQueue = false)
	{
		PawPatrol_LoadedSound lLoadedSound;
		// A missing name gives null from the Hashtable, which fails the list test and casts to
		// null, ending in the warning.
		if(mClips[aClipName] is List<PawPatrol_LoadedSound>)
		{
			List<PawPatrol_LoadedSound> lClipList = (List<PawPatrol_LoadedSound>)mClips[aClipName];
			lLoadedSound = lClipList[UnityEngine.Random.Range(0, lClipList.Count)];
		}
		else
		{
			lLoadedSound = (PawPatrol_LoadedSound)mClips[aClipName];
		}
		if(lLoadedSound != null)
		{	
			PlaySoundFX(lLoadedSound.mClip, aAddToQueue, aOverrideQueue);
		}
		else
		{
			Debug.LogWarning("MISSING SOUND: " + aClipName);
		}
	}
	
	public void PlaySoundFX(AudioClip aClip, bool aAddToQueue=false, bool aOverrideQueue = false)
	{
		PlaySound(aClip, aAddToQueue, aOverrideQueue);
	}
	
	public AudioSource PlaySoundFXOneShot(AudioClip aClip, float aVolume = 0.5f)
	{
		//Find Available Channel
		for(int i=0; i < mOneShotAudioSources.Length; i++)
		{
			if(mOneShotAudioSources[i].isPlaying == false)
			{
				mOneShotAudioSources[i].clip = aClip;
				mOneShotAudioSources[i].loop = false;
				mOneShotAudioSources[i].volume = aVolume;
				mOneShotAudioSources[i].Play();
				return mOneShotAudioSources[i];
			}
		}
		
		return null;
	}
	
	public AudioSource PlaySoundFXOneShot(string aClipName, float aVolume = 0.5f)
	{
		PawPatrol_LoadedSound lLoadedSound;
		if(mClips[aClipName] is List<PawPatrol_LoadedSound>)
		{
			List<PawPatrol_LoadedSound> lClipList = (List<PawPatrol_LoadedSound>)mClips[aClipName];
			lLoadedSound = lClipList[UnityEngine.Random.Range(0, lClipList.Count)];
		}
		else
		{
			lLoadedSound = (PawPatrol_LoadedSound)mClips[aClipName];
		}
		if(lLoadedSound != null)
		{
			return PlaySoundFXOneShot(lLoadedSound.mClip, aVolume);
		}
		
		return null;
	}
	
	/// <summary>
	/// Leaving aClearPlayingFlag false keeps mWasPlaying set, so the next Update dispatches both
	/// completion signals once the queue is empty.
	/// </summary>
	public void StopSoundFX(bool aClearQueue = true, bool aClearPlayingFlag=false)
	{
		mAudioSource.Stop();
		if(aClearQueue)
		{
			mClipQueue.Clear();
		}
		if(aClearPlayingFlag)
		{
			mWasPlaying = false;
		}
	}
	
	private void Update()
	{
		// Skipping while paused keeps the paused main source, which reports not playing, from
		// starting the next queued clip.
		if(mPaused)
		{
			return;
		}
		
		if(!mAudioSource.isPlaying)
		{
			if(mClipQueue != null && mClipQueue.Count > 0)
			{
				// Starts the queue head, then removes it; the clip-complete signal here marks the
				// end of the clip that just finished.
				PlaySound(mClipQueue[0], false);
				mClipQueue.RemoveAt(0);
				signalAudioClipComplete.Dispatch();
			}
			else
			{
				// mWasPlaying makes the signals fire once when playback ends, not on every idle
				// frame.
				if(mWasPlaying)
				{
					signalAudioClipComplete.Dispatch();
					signalAudioQueueComplete.Dispatch();
				}
				mWasPlaying = false;
				
				if(mBGMusic != null)
				{
					mBGMusic.SetVolume(0.8f);
				}
			}
		}
		else
		{
			mWasPlaying = true;
		}
		
	}

	public void Pause()
	{
		// Remembered so Resume restarts only a source that was playing.
		mPlayingWhenPaused = mAudioSource.isPlaying;
		
		mAudioSource.Pause();

		mPaused = true;

	}

	public void Resume()
	{
		if(mPlayingWhenPaused)
		{
			mAudioSource.Play();
		}
		
		mPaused = false;
	}
	
	public bool QueueEmpty()
	{
		// Counts only waiting clips, not the one now playing.
		if(mClipQueue.Count > 0)
		{
			return false;
		}
		
		return true;
	}
	
	public bool isPlaying()
	{
		return mAudioSource.isPlaying;
		
	}
	
	public float Length()
	{
		if(mAudioSource.clip != null)
			return mAudioSource.clip.length;
		else
			return 0.0f;
	}

}
