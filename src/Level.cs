/*
 * Sets up a level from the objects under its root and drives it each step. Constructor copies
 * shared references out of one Hashtable and keeps that table. Build then scans the root's
 * children for ground objects, collectibles, clickable objects, gameplay and interaction triggers
 * and impasses, constructs each with the same table and subscribes handlers to their trigger
 * events. The handlers ignore anything not tagged "Player" and hand the event back to the object
 * that raised it, passing this level or the lead pup. Execute advances the lead pup, music, HUD
 * and ground objects, so Constructor must run before Build, and Build before Execute, since each
 * reads fields the earlier one fills.
 */
using UnityEngine;
using System.Collections;

public class Level : UpdateableBehaviour {	
	
	public delegate void VoidLevelDelegate();
	
	protected Camera mCamera;
	protected GameObject mSupportPupPrefab;
	protected GameObject mLeadPupPrefab;
	public GameObject mTreatPrefab;
	public GameObject mLevelcompletePrefab;
	protected LeadPup mLeadPup;
	protected Level mLevel;
	protected Hashtable mStandardConstructor;
	protected GameObject mRoot;
	protected PawPatrol_GameplayController mGameplayController;
	protected PawPatrol_Hud mHud;
	public PawPatrol_Music mMusic;
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
	private Hashtable mConstructorObject;
	
	protected GameObject mDustTrailPrefab;
	protected GameObject mExplosionPrefab;
	public GameObject mBoneCollectedEffectPrefab;
	public GameObject mSplashPrefab;
	public AudioClip mLevelCompleteMusic;
	
	protected int levelTimeAllowed = 300;
	protected int bonesCollected = 0;
	protected int totalBones = 0;
	protected float levelTimeElapsed = 0;
	protected int levelTimeRemaining;
	
	protected PawPatrol_GroundObject[] mGroundObjects;
	
	public AudioClip[] mPauseAudioClips;
	public string[] mPauseAudioClipsLocalized;
	public float mMaxJumpRotation = -80f;
	protected string dustTrailPrefabPath = "prefabs/particle/RunningDustPrefab";
	
	public Level ()
	{		
	}
	
	/// <summary>
	/// Every key read here is looked up in aObject; a missing key or a wrong type leaves the field
	/// null. The lead pup call below dereferences mLeadPup, so "leadPup" must be present. The table
	/// is kept and later passed to every child built in Build.
	/// </summary>
	public override void Constructor (Hashtable aObject)
	{
		base.Constructor (aObject);
		mCamera = aObject["camera"] as Camera;
		mLeadPup = aObject["leadPup"] as LeadPup;
		mRoot = aObject["root"] as GameObject;
		mHud = aObject["hud"] as PawPatrol_Hud;
		mMusic = aObject["background_music"] as PawPatrol_Music;
		mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
		mGameplayController = aObject["gameplay_controller"] as PawPatrol_GameplayController;
		mStandardConstructor = aObject;		
		mLeadPup.Constructor (aObject);
		mConstructorObject = aObject;
		mExplosionPrefab = ResourceLoader.GETPREFAB("prefabs/particle/ExplosionParticle");
		// Both this field and mSplashPrefab load the same splash particle prefab.
		mBoneCollectedEffectPrefab = ResourceLoader.GETPREFAB("prefabs/particle/CFXM_Splash");
		mSplashPrefab = ResourceLoader.GETPREFAB("prefabs/particle/CFXM_Splash");
		mTreatPrefab = ResourceLoader.GETPREFAB("prefabs/powerup/Bone_prefab");
		mLevelcompletePrefab = ResourceLoader.GETPREFAB("prefabs/particle/PupSelectedBurst");	
	
	}
	
	/// <summary>
	/// Order matters: BuildCollectibles writes to the HUD, and BuildGroundObjects fills
	/// mGroundObjects, which Execute reads every step. Each builder adds event handlers with +=, so
	/// calling Build again would attach them twice and double every trigger event.
	/// </summary>
	public virtual void Build ()
	{		
		BuildGroundObjects ();
		BuildCollectibles ();
		BuildClickableObjects ();
		BuildTriggers ();
		BuildImpasses();
		BuildHud ();
		mLeadPup.Build ();
		
		// Loaded last, so GetDustTrailPrefab returns null until Build has finished.
		mDustTrailPrefab = ResourceLoader.GETPREFAB(dustTrailPrefabPath);
	}
	
	/// <summary>
	/// Picks the lead and support prefab pair from the global selection; for example, Skye gives
	/// the Skye lead with Rubble as support. Chase and any value not listed fall to the default
	/// branch.
	/// </summary>
	public virtual void BuildLeadPup()
	{
		switch(PawPatrol_Globals.SELECTED_LEAD_PUP) {
			case PawPatrol_Globals.SelectedLeadPup.Marshall:
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/marshall/MarshallLeadPup");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/chase/Chase_LeadPup");
				break;
			case PawPatrol_Globals.SelectedLeadPup.Zuma:
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/zuma/Zuma_LeadPup");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/marshall/MarshallLeadPup");
				break;
			case PawPatrol_Globals.SelectedLeadPup.Skye:
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/skye/Skye_LeadPup");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/Rubble/Rubble_LeadPup");
				break;
			case PawPatrol_Globals.SelectedLeadPup.Rubble:
				
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/Rubble/Rubble_LeadPup");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/skye/Skye_LeadPup");
				break;
			case PawPatrol_Globals.SelectedLeadPup.Chase:
			default:
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/chase/Chase_LeadPup");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/marshall/MarshallLeadPup");
				break;
		}
	}
	
    private void BuildImpasses()
	{
		// Each impasse's Constructor reads the level, controller, sound player and lead pup from
		// the table and subscribes its own trigger handlers.
		PawPatrol_Impasse[] impasses = mRoot.GetComponentsInChildren<PawPatrol_Impasse>();
		for(int i = 0;i < impasses.Length;i++) {
			impasses[i].Constructor(mConstructorObject);
		}
	}
	
	private void BuildGroundObjects ()
	{
		// Stored so Execute can update these objects every step.
		mGroundObjects = mRoot.GetComponentsInChildren<PawPatrol_GroundObject> ();
		for (int i = 0; i < mGroundObjects.Length; i++) {
			mGroundObjects[i].Constructor(mStandardConstructor);
			mGroundObjects[i].onTriggerEnter += new SimpleTrigger.TriggerDelegate(Level_OnTriggerGroundObject);
		}
		
	}
	
	private void BuildHud()
	{
	
	}
	
	private void BuildClickableObjects ()
	{
		PawPatrol_ClickableObject[] clickableObjects = mRoot.GetComponentsInChildren<PawPatrol_ClickableObject>();
		for (int i = 0; i < clickableObjects.Length; i++) {
			clickableObjects[i].Constructor(mConstructorObject);
		}
	}
	
	private void BuildCollectibles ()
	{
		Collectable[] collectibles = mRoot.GetComponentsInChildren<Collectable>();
		// Counts Collectable components anywhere under the root, not distinct bone objects.
		totalBones = collectibles.Length;
				
		mHud.SetBonesCollectedText("0");
		for (int i = 0; i < totalBones; i++) {
			// Fetches the first Collectable on the same object or below it, which for a lone
			// component is the one already in the array.
			Collectable c = collectibles[i].gameObject.GetComponentInChildren<Collectable>();
			c.onTriggerEnter += new SimpleTrigger.TriggerDelegate (Level_OnTriggerCollectible);
			c.Constructor(mConstructorObject);
		}
	}

	private void BuildTriggers ()
	{
		GameplayTrigger[] gTriggers = mRoot.GetComponentsInChildren<GameplayTrigger>();
		for (int i = 0; i < gTriggers.Length; i++) {			
			gTriggers[i].onTriggerEnter += new SimpleTrigger.TriggerDelegate (Level_OnGameplayTriggerEnter);	
		}
		CharacterInteractionTrigger[] characterInteractionTriggers = mRoot.GetComponentsInChildren<CharacterInteractionTrigger>();
		for (int i = 0; i < characterInteractionTriggers.Length; i++) {			
			characterInteractionTriggers[i].onTriggerEnter += new SimpleTrigger.TriggerDelegate (Level_OnCharacterInteractionTriggerEnter);	
		}
		
	}
	
	private void Level_OnGameplayTriggerEnter (Collider aCollider, SimpleTrigger s)
	{
		// Only the player's collider counts; other colliders entering the trigger are ignored. The
		// cast relies on this handler being attached only to GameplayTrigger instances, which
		// BuildTriggers does.
		if(aCollider.gameObject.tag == "Player") {
			GameplayTrigger gt = s as GameplayTrigger;
			gt.CharacterDidEnterTrigger(this);
		}
	}
	
	private void Level_OnCharacterInteractionTriggerEnter (Collider aCollider, SimpleTrigger s)
	{
		if(aCollider.gameObject.tag == "Player") {
			CharacterInteractionTrigger ct = s as CharacterInteractionTrigger;
			ct.DidCollideWithCharacter(mLeadPup);
		}
	}	
	public int GetBonesCollected ()
	{		
		return bonesCollected;
	}
	
	public void MegaBoneCollected ()
	{
		// Adds five at once, so 3 collected becomes 8 and the HUD shows "8".
		bonesCollected+=5;
		mHud.SetBonesCollectedText (string.Empty+bonesCollected);
		mGameplayController.PlayMegaTreatSound();
	}
	
	public void BoneCollected (bool aCountTowardsAwards)
	{
		// When aCountTowardsAwards is false, the count and HUD stay unchanged but the positive
		// sound still plays.
		if(aCountTowardsAwards) {
			bonesCollected++;
			mHud.SetBonesCollectedText (string.Empty+bonesCollected);
		}
		mGameplayController.PlayPositiveSound();
	}
	
	private void Level_OnTriggerCollectible (Collider aCollider, SimpleTrigger s)
	{
		if (aCollider.gameObject.tag == "Player") {
			Collectable c = s as Collectable;
			c.OnCharacterEnterTrigger (this);
		}
	}

	private void Level_OnTriggerGroundObject (Collider aCollider, SimpleTrigger s)
	{
		if (aCollider.gameObject.tag == "Player") {
			PawPatrol_GroundObject c = s as PawPatrol_GroundObject;
				// Landing or gliding onto the object calls LandedOn, auto-walking across it calls
				// RunOn, and any other lead pup state does nothing.
				if (mLeadPup.currentState.stateType == (int)LeadPup.LeadPupStateType.Landing ||mLeadPup.currentState.stateType == (int)LeadPup.LeadPupStateType.Gliding) {
					c.LandedOn(this);
				} else if (mLeadPup.currentState.stateType == (int)LeadPup.LeadPupStateType.AutoWalk) {
					c.RunOn(this);					
			}
		}
	}
	/**
	 * MAIN _UPDATE_ LOOP 
	 */
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		mLeadPup.Execute (aStep);
		mMusic.Execute (aStep);
		mHud.Execute (aStep);
		// While Space is held, the jump is sent every step; ground objects are still updated.
		if (Input.GetKey (KeyCode.Space)) {
			OnJump ();
		}
		UpdateGroundObjects(aStep);
	}
	
	protected void UpdateGroundObjects(int aStep)
	{
		for (int i = 0; i < mGroundObjects.Length; i++) {
			// Destroyed Unity objects compare equal to null, so removed ground objects are skipped
			// rather than throwing.
			if (mGroundObjects [i] != null)
				mGroundObjects [i].Execute (aStep);
		}
	}
	
	public override void Exit ()
	{
		base.Exit ();
		
	}	
	
	public virtual void LoadSoundFXClips()
	{
		// Registers clips under string keys with a volume; play calls must use the same keys
		// spelled as here, such as "meaga_bone".
		mSoundFXPlayer.LoadAudioClip("bone","audio/fx/misc/treat_collect_small",0.5f);
		mSoundFXPlayer.LoadAudioClip("achievement","audio/fx/misc/victory_chime",0.5f);
		mSoundFXPlayer.LoadAudioClip("meaga_bone","audio/fx/misc/treat_collect_large",0.5f);
		mSoundFXPlayer.LoadAudioClip("support_button","audio/fx/misc/button_press",1f);
		mSoundFXPlayer.LoadAudioClip("speed_boost","audio/fx/misc/speed_boost",1f);
	}
	
	public virtual void OnJump ()
	{
		mLeadPup.Command ("jump");
	}
	
	public virtual void LevelComplete ()
	{
		mGameplayController.Gameplay_OnFinish ();
	}
	
	public void BuffCollected (Buff aBuff)
	{
		mLeadPup.AddBuff (aBuff);
	}

	public GameObject GetLeadPupPrefab ()
	{
		return mLeadPupPrefab;
	}

	public GameObject GetSupportPupPrefab ()
	{
		return mSupportPupPrefab;
	}

	public GameObject GetDustTrailPrefab ()
	{
		return mDustTrailPrefab;
	}
	
	public PawPatrol_GameplayController GetGameplayController ()
	{
		return mGameplayController;
	}
}
