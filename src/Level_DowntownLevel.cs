/*
 * Sets up a downtown running level with Chase or Everest as lead pup and the other as support pup.
 * Constructor picks the end-of-level music and a snow dust trail. LoadSoundFXClips first registers
 * effect clips shared by both pups, then voice clips for whichever pup leads, with the support pup
 * voicing the support_pup_triggered lines. BuildLeadPup loads the two pup prefabs and rewrites any
 * selection other than Everest to Chase. LevelComplete adds nothing to the base behaviour.
 */
using System.Collections;
using UnityEngine;

public class Level_DowntownLevel : Level
{
	public override void Constructor(Hashtable aObject)
	{
		// Base setup runs first, then the completion music clip and the dust trail prefab path are
		// set for this level.
		base.Constructor(aObject);

		mLevelCompleteMusic = ResourceLoader.GETAUDIOCLIP("audio/music/pawpatrol_gamemusicv1_endsting");
		// Uses the snow dust trail, where the bay level uses the running dust prefab.
		dustTrailPrefabPath = "prefabs/particle/RunningSnowPrefab";
	}

	public override void LoadSoundFXClips()
	{
		// Base clips load first. The effect and voice clips below are then added under string
		// keys, the same kind of key PlaySoundFXOneShot takes in the bay level.
		base.LoadSoundFXClips();

		// Effect clips in this block are loaded for either lead pup.
		mSoundFXPlayer.LoadAudioClip("puddle", "audio/fx/train/water_splash_puddle");
		mSoundFXPlayer.LoadAudioClip("train_whistle", "audio/fx/train/train_whistle_toot_toot");
		mSoundFXPlayer.LoadAudioClip("cow_moo", "audio/fx/cow_moo");
		mSoundFXPlayer.LoadAudioClip("land", "audio/fx/footsteps_impacts/impact_generic");
		mSoundFXPlayer.LoadAudioClip("skid", "audio/fx/footsteps_impacts/skid_generic");
		mSoundFXPlayer.LoadAudioClip("cattle_door", "audio/fx/train/barn_door_1");
		mSoundFXPlayer.LoadAudioClip("boulders", "audio/fx/train/boulder_tumble_1");
		mSoundFXPlayer.LoadAudioClip("spray", "audio/fx/train/water_spray_loop");
		mSoundFXPlayer.LoadAudioClip("crane", "audio/fx/train/crane_arm");
		mSoundFXPlayer.LoadAudioClip("run", "audio/fx/footsteps_impacts/running_generic_2");
		mSoundFXPlayer.LoadAudioClip("eagle_scream", "audio/fx/train/eagle_scream");
		mSoundFXPlayer.LoadAudioClip("eagle_flap", "audio/fx/train/eagle_wing_flap");
		mSoundFXPlayer.LoadAudioClip("baa", "audio/fx/misc/baa_4");
		mSoundFXPlayer.LoadAudioClip("net_shoot", "audio/fx/train/net_gun");

		// These two effects pass an extra 0.5f argument, as the bay level does with 0.2f for
		// 'whale'.
		mSoundFXPlayer.LoadAudioClip("hit_snow", "audio/fx/footsteps_impacts/impact_snow", 0.5f);
		mSoundFXPlayer.LoadAudioClip("avalanche", "audio/fx/mountain/avalanche", 0.5f);

		// Registered before the branch, so it is loaded whichever pup leads.
		mSoundFXPlayer.LoadAudioClipLocalizable("marshall_ok", "/Marshall/marshall_jakerunner_achievement_imokay");

		// Only Chase takes this branch. Everest and any other value fall to the else branch, which
		// loads Everest lines.
		if (PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase)
		{
			// Several keys get more than one clip here, such as four under 'warning' and two each
			// under 'magnet', 'mega' and 'positive'.
			mSoundFXPlayer.LoadAudioClipLocalizable("start", "/Chase/chase_trainrunner_policpup");
			mSoundFXPlayer.LoadAudioClipLocalizable("eagle", "/Chase/chase_trainrunner_watchout");
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet", "/Chase/chase_trainrunner_bringontreats");
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet", "/Downtown/chase_downtownrunner_treatduty");
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost", "/Downtown/chase_downtownrunner_onaroll");
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost", "/Downtown/chase_downtownrunner_speedboost");
			mSoundFXPlayer.LoadAudioClipLocalizable("mega", "/Chase/chase_trainrunner_mega_belly");
			mSoundFXPlayer.LoadAudioClipLocalizable("mega", "/Chase/chase_trainrunner_mega_pawsome");
			mSoundFXPlayer.LoadAudioClipLocalizable("positive", "/Chase/chase_trainrunner_policpup");
			mSoundFXPlayer.LoadAudioClipLocalizable("positive", "/Chase/chase_trainrunner_upholdlaws");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Chase/chase_trainrunner_whoops");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Downtown/chase_downtownrunner_easy");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Downtown/chase_downtownrunner_whoathere");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Downtown/chase_downtownrunner_yikes");
			mSoundFXPlayer.LoadAudioClipLocalizable("whoa", "/Chase/chase_trainrunner_whoa");
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder", "/Chase/chase_trainrunner_mega_pawsome");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_warning", "/Downtown/chase_downtownrunner_support_need");
			// The triggered lines are Everest's, matching the support prefab BuildLeadPup picks
			// when Chase leads.
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered", "/Downtown/everest_downtownrunner_noproblem");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered", "/Downtown/everest_downtownrunner_onit");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_reminder", "/Downtown/chase_downtownrunner_support_tapbadge");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after", "/Downtown/chase_downtownrunner_support_waytogo");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after", "/Downtown/chase_downtownrunner_support_thanks");
			mSoundFXPlayer.LoadAudioClipLocalizable("robodog", "/Downtown/chase_downtownrunner_achievement_robodog");
			mSoundFXPlayer.LoadAudioClipLocalizable("marshall", "/Downtown/chase_downtownrunner_achievement_marshall");
			mSoundFXPlayer.LoadAudioClipLocalizable("cali", "/Downtown/chase_downtownrunner_achievement_cali");
			mSoundFXPlayer.LoadAudioClipLocalizable("rubble", "/Downtown/chase_downtownrunner_achievement_rubble");
		}
		else
		{
			// Everest branch: support_pup_triggered uses Chase clips, since Chase is the support
			// pup when Everest leads.
			mSoundFXPlayer.LoadAudioClipLocalizable("howl", "/Downtown/chase_downtownrunner_speedboost");
			mSoundFXPlayer.LoadAudioClipLocalizable("start", "/Downtown/everest_leadpup_choose_everest");
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet", "/Downtown/everest_downtownrunner_moretreats");
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet", "/Downtown/everest_downtownrunner_bringontreats");
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost", "/Downtown/everest_leadpup_choose_everest");
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost", "/Downtown/everest_downtownrunner_borntoslide");
			mSoundFXPlayer.LoadAudioClipLocalizable("mega", "/Downtown/everest_downtownrunner_megatreat");
			mSoundFXPlayer.LoadAudioClipLocalizable("mega", "/Downtown/everest_downtownrunner_megatreat2");
			mSoundFXPlayer.LoadAudioClipLocalizable("positive", "/Downtown/everest_downtownrunner_yahoo");
			mSoundFXPlayer.LoadAudioClipLocalizable("positive", "/Downtown/everest_downtownrunner_watchmego");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Downtown/everest_downtownrnner_yikes");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Downtown/everest_downtownrunner_whoa");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Downtown/everest_downtownrunner_watchout");
			mSoundFXPlayer.LoadAudioClipLocalizable("warning", "/Downtown/everest_downtownrunner_oof");
			mSoundFXPlayer.LoadAudioClipLocalizable("whoa", "/Downtown/everest_downtownrunner_whoa");
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder", "/Downtown/everest_downtownrunner_yahoo");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_warning", "/Downtown/everest_downtownrunner_support_need");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered", "/Chase/chase_trainrunner_support_reporting");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered", "/Downtown/chase_downtownrunner_support_ivegotthis");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_reminder", "/Downtown/everest_downtownrunner_support_tapbadge");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after", "/Downtown/everest_downtownrunner_support_waytogo");
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after", "/Downtown/everest_downtownrunner_support_thanks");
			mSoundFXPlayer.LoadAudioClipLocalizable("robodog", "/Downtown/everest_downtownrunner_achievement_robodog");
			mSoundFXPlayer.LoadAudioClipLocalizable("marshall", "/Downtown/everest_downtownrunner_achievement_marshall");
			mSoundFXPlayer.LoadAudioClipLocalizable("cali", "/Downtown/everest_downtownrunner_achievement_cali");
			mSoundFXPlayer.LoadAudioClipLocalizable("rubble", "/Downtown/everest_downtownrunner_achievement_rubble");
		}
	}

	/// <summary>
	/// Loads the lead and support prefabs for the selected pup; the two pups swap roles between the
	/// cases.
	/// </summary>
	public override void BuildLeadPup()
	{
		// basic cookie cutting
		switch (PawPatrol_Globals.SELECTED_LEAD_PUP)
		{
			case PawPatrol_Globals.SelectedLeadPup.Everest:
				PawPatrol_Globals.SELECTED_LEAD_PUP = PawPatrol_Globals.SelectedLeadPup.Everest;
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/everest/LeadPup_Everest");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/chase/Chase_LeadPup");
				break;
			case PawPatrol_Globals.SelectedLeadPup.Chase:
			default:
				// Anything other than Everest becomes Chase here, so code that reads the global
				// afterwards sees Chase.
				PawPatrol_Globals.SELECTED_LEAD_PUP = PawPatrol_Globals.SelectedLeadPup.Chase;
				mLeadPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/chase/Chase_LeadPup");
				mSupportPupPrefab = ResourceLoader.GETPREFAB("prefabs/pups/everest/LeadPup_Everest");
				break;
		}
	}

	public override void LevelComplete()
	{
		// Only delegates to the base, so completion behaves exactly as in Level.
		base.LevelComplete();
	}
}
