/*
 * Sets up a waterfront running level with Rocky or Zuma as lead pup and the other as support pup,
 * and loads voice clips to match that choice. A trigger collider drives the swimming state.
 * Entering it starts the swimming and splash particles, sets mInWater on the lead pup and plays a
 * splash; leaving it stops the swimming particle and clears the flag. While mSwimming is true,
 * each Execute step moves the swimming particle so it follows the lead pup across the ground
 * plane. The two trigger handlers are attached only in Constructor, so it must run before any
 * water contact can have an effect.
 */
using UnityEngine;

/// <summary>
/// Level with a water trigger: entering it plays splash effects and marks the lead pup as in water,
/// leaving it stops the swimming particles and marks the lead pup as out of the water.
/// </summary>
public class Level_BayLevel : Level
{
	/// <summary>
	/// Trigger whose enter and exit events Constructor routes to JumpIntoWater and JumpOutOfWater.
	/// </summary>
	public SimpleTrigger mWaterCollider;
	public ParticleSystem mSwimmingParticle;
	public ParticleSystem mEnterWaterParticle;

	/// <summary>
	/// True from a Player-tagged collider entering the water trigger until it leaves; Execute reads
	/// it to decide whether to move the swimming particle.
	/// </summary>
	public bool mSwimming;
	/// <summary>
	/// Offset from the lead pup's position. Execute uses only its x and z, so the particle keeps
	/// its own height.
	/// </summary>
	Vector3 mSwimmingParticleOffset = new Vector3(-0.026f, 0.329f, 0.0124f);

	public override void Constructor(System.Collections.Hashtable aObject)
	{
		// Base setup runs first, then this level sets its dust trail path and hooks the water
		// trigger.
		base.Constructor(aObject);

		dustTrailPrefabPath = "prefabs/particle/RunningDustPrefab";

		// add water trigger
		mWaterCollider.onTriggerEnter += JumpIntoWater;
		// Handlers are added with +=, so running Constructor twice on one instance would attach
		// each of them a second time.
		mWaterCollider.onTriggerExit += JumpOutOfWater;

		// stop the swimming partices
		mSwimmingParticle.Stop();
		// Swimming starts off: the particle is stopped and the flag is cleared until JumpIntoWater
		// turns both on.
		mSwimming = false;
	}

	public override void LoadSoundFXClips()
	{
		base.LoadSoundFXClips();


		// Registered before the per-pup branch, so it is loaded whichever pup leads.
		mSoundFXPlayer.LoadAudioClipLocalizable("marshall_net", "/Marshall/marshall_bayrunner_achievement_catch");

		mSoundFXPlayer.LoadAudioClip("run", "audio/fx/footsteps_impacts/running_generic_2");
		mSoundFXPlayer.LoadAudioClip("swim", "audio/fx/footsteps_impacts/swimming_1");
		mSoundFXPlayer.LoadAudioClip("land", "audio/fx/footsteps_impacts/impact_wood_planks");
		mSoundFXPlayer.LoadAudioClip("skid", "audio/fx/footsteps_impacts/skid_generic");
		mSoundFXPlayer.LoadAudioClip("bucket", "audio/fx/pier/metal_bucket");
		mSoundFXPlayer.LoadAudioClip("crane", "audio/fx/pier/rocky_crane_1");
		mSoundFXPlayer.LoadAudioClip("walrus", "audio/fx/pier/walrus");
		mSoundFXPlayer.LoadAudioClip("whale", "audio/fx/pier/whale_spray_loop", 0.2f);
		mSoundFXPlayer.LoadAudioClip("water", "audio/fx/pier/water_soundscape_1");
		mSoundFXPlayer.LoadAudioClip("splash", "audio/fx/misc/water_dive");
		mSoundFXPlayer.LoadAudioClip("gears", "audio/fx/misc/Machinery_loop_1");

		// The water ambience starts at once and the returned source is set to loop, so it keeps
		// playing instead of sounding once.
		mSoundFXPlayer.PlaySoundFXOneShot("water").loop = true;

		// pup specific clips
		if (PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Rocky)
		{
			// Several keys are registered more than once; for example, 'warning' gets four clips
			// here. The support_pup_triggered lines are voiced by Zuma, who is the support pup
			// BuildLeadPup picks when Rocky leads.
			mSoundFXPlayer.LoadAudioClipLocalizable("start", "/Ryder/ryder_missionsetup_bay_intro_nojobnopup");
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet", "/Rocky/rocky_bayrunner_ahhh");
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet", "/Rocky/rocky_bayrunner_treatmagnet");
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost", "/Rocky/rocky_bayrunner_woohoo");
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost", "/Rocky/rocky_bayrunner_aarooo");
			mSoundFXPlayer.LoadAudioClipLocalizable("mega", "/Rocky/rocky_bayrunner_mega_treats");
			mSoundFXPlayer.LoadAudioClipLocalizable("mega", "/Rocky/rocky_bayrunner_mega_lovetreats");
			mSoundFXPlayer.LoadAudioClipLocalizable("positive", "/Rocky/rocky_bayrunner_yeah");
			mSoundFXPlayer.LoadAudioClipLocalizable("positive", "/Rocky/rocky_bayrunner_awesome");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Rocky/rocky_bayrunner_uhoh");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Rocky/rocky_bayrunner_whoops");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Rocky/rocky_bayrunner_ohno");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Rocky/rocky_bayrunner_oof");
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder", "/Rocky/rocky_bayrunner_onourway");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_warning", "/Rocky/rocky_bayrunner_support_help");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered", "/Zuma/zuma_bayrunner_support_gotit");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered", "/Zuma/zuma_bayrunner_support_onit");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_reminder", "/Rocky/rocky_bayrunner_support_tapbadge");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after", "/Rocky/rocky_bayrunner_support_thanks");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after", "/Rocky/rocky_bayrunner__support_waytogo");
			mSoundFXPlayer.LoadAudioClipLocalizable("wally", "/Rocky/rocky_bayrunner_achievement_wally");
			mSoundFXPlayer.LoadAudioClipLocalizable("turtles", "/Rocky/rocky_bayrunner_achievement_turtles");
			mSoundFXPlayer.LoadAudioClipLocalizable("turbot", "/Rocky/rocky_bayrunner_achievement_turbot");
			mSoundFXPlayer.LoadAudioClipLocalizable("marshall_achieve", "/Rocky/rocky_bayrunner__achievement_marshall");
		}
		else
		{
			// Any selection other than Rocky takes this Zuma branch. Here Rocky, as support pup,
			// voices support_pup_triggered.
			mSoundFXPlayer.LoadAudioClipLocalizable("start", "/Ryder/ryder_missionsetup_bay_intro_nojobnopup");
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost", "/Zuma/zuma_bayrunner_woohoo");
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost", "/Zuma/zuma_bayrunner_awesome");
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet", "/Zuma/zuma_bayrunner_dude");
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet", "/Zuma/zuma_bayrunner_gottreats");
			mSoundFXPlayer.LoadAudioClipLocalizable("positive", "/Zuma/zuma_bayrunner_totally");
			mSoundFXPlayer.LoadAudioClipLocalizable("positive", "/Zuma/zuma_bayrunner_yes");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Zuma/zuma_bayrunner_closeone");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Zuma/zuma_bayrunner_oops");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Zuma/zuma_bayrunner_whoa");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Zuma/zuma_bayrunner_oof");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_reminder", "/Zuma/zuma_bayrunner_support_tap");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after", "/Zuma/zuma_bayrunner_support_thanks");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after", "/Zuma/zuma_bayrunner_support_waytogo");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_warning", "/Zuma/zuma_bayrunner_support_givepaw");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered", "/Rocky/rocky_bayrunner_support_rescue");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered", "/Rocky/rocky_bayrunner_support_onit");
			mSoundFXPlayer.LoadAudioClipLocalizable("wally", "/Zuma/zuma_bayrunner_achievement_wally");
			mSoundFXPlayer.LoadAudioClipLocalizable("turtles", "/Zuma/zuma_bayrunner_achievement_turtles");
			mSoundFXPlayer.LoadAudioClipLocalizable("turbot", "/Zuma/zuma_bayrunner_achievement_turbot");
			mSoundFXPlayer.LoadAudioClipLocalizable("marshall_achieve", "/Zuma/zuma_bayrunner_achievement_marshall");
			mSoundFXPlayer.LoadAudioClipLocalizable("mega", "/Zuma/zuma_bayrunner_mega_yes");
			mSoundFXPlayer.LoadAudioClipLocalizable("mega", "/Zuma/zuma_bayrunner_mega_totaly");
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder", "/Zuma/zuma_bayrunner_onourway");
		}
	}

	public override void Execute(int aStep)
	{
		// The base step runs first, then the particle is moved to follow the lead pup.
		base.Execute(aStep);

		// keep swimming animation around lead pup
		if (mSwimming)
		{
			// Worked example: with the lead pup at x = 10, z = 5, the particle goes to x = 9.974,
			// z = 5.0124, and its y stays as it was.
			mSwimmingParticle.transform.position = new Vector3(
				mLeadPup.transform.position.x + mSwimmingParticleOffset.x,
				mSwimmingParticle.transform.position.y,
				mLeadPup.transform.position.z + mSwimmingParticleOffset.z);
		}
	}

	public void JumpIntoWater(Collider aCollider, SimpleTrigger s)
	{
		// Only colliders tagged Player count, so other objects crossing the trigger are ignored.
		// Every hit is also ignored while mSwimmingParticle is unset.
		if (aCollider.tag == "Player" && mSwimmingParticle != null)
		{
			mSwimmingParticle.Play();
			mSwimming = true;
			mEnterWaterParticle.Play();
			// The splash is moved to the pup's x and z at its own height, then played again from
			// there.
			mEnterWaterParticle.transform.position = new Vector3(
				mLeadPup.transform.position.x,
				mEnterWaterParticle.transform.position.y,
				mLeadPup.transform.position.z);
			mEnterWaterParticle.Play();
			// Sets the lead pup's in-water flag, which JumpOutOfWater clears on exit.
			mLeadPup.mInWater = true;
			mSoundFXPlayer.PlaySoundFXOneShot("splash");
		}
	}

	/// <summary>
	/// Stops the swimming particle and clears mInWater; the entry splash is left to finish on its own.
	/// </summary>
	public void JumpOutOfWater(Collider aCollider, SimpleTrigger s)
	{
		// Uses the same Player-tag and particle check as JumpIntoWater, so entry and exit are
		// filtered alike.
		if (aCollider.tag == "Player" && mSwimmingParticle != null)
		{
			mSwimmingParticle.Stop();
			mSwimming = false;
			mLeadPup.mInWater = false;
		}
	}

	/// <summary>
	/// Chooses the lead and support prefabs from the selected pup; the two pups swap roles between
	/// the cases.
	/// </summary>
	public override void BuildLeadPup()
	{
		// basic cookie cutting
		switch (PawPatrol_Globals.SELECTED_LEAD_PUP)
		{
			case PawPatrol_Globals.SelectedLeadPup.Zuma:
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/zuma/Zuma_LeadPup");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/Rocky/Rocky_LeadPup");
				break;
			case PawPatrol_Globals.SelectedLeadPup.Rocky:
			default:
				// Any value other than Zuma is rewritten to Rocky here, so later reads of the
				// global see Rocky.
				PawPatrol_Globals.SELECTED_LEAD_PUP = PawPatrol_Globals.SelectedLeadPup.Rocky;
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/Rocky/Rocky_LeadPup");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/zuma/Zuma_LeadPup");
				break;
		}
	}
}
