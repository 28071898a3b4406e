using UnityEngine;
using System.Collections;

/// <summary>
/// Level setup for the mountain run: snow trail, snow and helicopter sounds, and voice clips for
/// Rubble or Skye as lead pup.
/// </summary>
public class Level_MountainLevel : Level
{
	/// <summary>
	/// The base constructor runs first, so the trail path set here replaces whatever the base
	/// assigned.
	/// </summary>
	public override void Constructor( Hashtable aObject )
	{
		//Call base class constructor
		base.Constructor( aObject );
		
		//Set the trail prefab
		dustTrailPrefabPath = "prefabs/particle/RunningSnowPrefab";	
	}

	/// <summary>
	/// Voice clips depend on the lead pup chosen at load time, so a change of lead pup takes effect
	/// only when clips are loaded again.
	/// </summary>
	public override void LoadSoundFXClips()
	{
		//Add any other sounds to load here
		base.LoadSoundFXClips();
		
		// These Marshall clips load whichever pup leads, because they are not inside the lead pup
		// branch.
		mSoundFXPlayer.LoadAudioClipLocalizable("marshall_sled_1","/Marshall/marshall_trainrunner_whoa",0.5f);
		mSoundFXPlayer.LoadAudioClipLocalizable("marshall_sled_2","/Marshall/marshall_jakerunner_achievement_imokay",0.5f);
		// The ski loop is quieter (0.2) than the other clips (0.5), likely because it plays for
		// the whole run.
		mSoundFXPlayer.LoadAudioClip("run","audio/fx/mountain/ski_loop",0.2f);
		mSoundFXPlayer.LoadAudioClip("land","audio/fx/footsteps_impacts/impact_snow_light",0.5f);
		mSoundFXPlayer.LoadAudioClip("skid","audio/fx/footsteps_impacts/skid_snow",0.5f);
		mSoundFXPlayer.LoadAudioClip("hit_snow","audio/fx/footsteps_impacts/impact_snow",0.5f);
		mSoundFXPlayer.LoadAudioClip("avalanche","audio/fx/mountain/avalanche",0.5f);
		mSoundFXPlayer.LoadAudioClip("copter_claw","audio/fx/mountain/copter_claw",0.5f);
		mSoundFXPlayer.LoadAudioClip("copter_down","audio/fx/mountain/copter_crane_down",0.5f);
		mSoundFXPlayer.LoadAudioClip("copter_up","audio/fx/mountain/copter_crane_up",0.5f);
		mSoundFXPlayer.LoadAudioClip("copter_loop","audio/fx/mountain/copter_loop",0.5f);
		mSoundFXPlayer.LoadAudioClip("drill","audio/fx/mountain/dozer_drill_through_rock_simplified",0.5f);
		mSoundFXPlayer.LoadAudioClip("dozer","audio/fx/mountain/dozer_bucket_raise_lower",0.5f);
	
		// Any value other than Rubble, Skye included, falls to the Skye branch.
		if ( PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Rubble )
		{
			//Don't care about levels starting with rubble
			mSoundFXPlayer.LoadAudioClipLocalizable("start","/Ryder/ryder_missionsetup_jake_intro_skye",0.5f);

			//Use only when a normal pup uses their speed boost.
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost","/Rubble/rubble_leadpup_choose_rubble",0.5f);
			
			// The same key is loaded twice, so "speed_boost" holds more than one clip; keys loaded
			// more than once here appear to be pools.
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost","/Rubble/rubble_jakerunner_digit",0.5f);
	
			//Use only for a normal pups that runs into a magnet 
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet","/Rubble/rubble_jakerunner_woohoo",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet","/Rubble/rubble_jakerunner_delicioustreats",0.5f);

			//Use only for a normal pups when they run into a positive
			mSoundFXPlayer.LoadAudioClipLocalizable("positive","/Rubble/rubble_jakerunner_pawsome",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("positive","/Rubble/rubble_jakerunner_digginit",0.5f);

			//Use only when lead pup trips		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Rubble/rubble_jakerunner_oof",0.5f);
			
			//Use only when lead pup nearly trips 		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Rubble/rubble_jakerunner_whoa",0.5f);
			
			//Use only when lead pup jumps over object 		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Rubble/rubble_jakerunner_whew",0.5f);

			//Use only when lead pup hits negative		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Rubble/rubble_jakerunner_watchout",0.5f);

			//Called to remind the player if the support pup action is not used for Ryders reminder speech 
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_reminder","/Rubble/rubble_jakerunner_support_tapbadge",0.5f);
				
			//Use only at the end of the level - for when a support pup has been activated by the player
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after","/Rubble/rubble_jakerunner_support_thanks",0.5f);
			// Both "support_pup_after" clips share one key, as with the other paired keys below.
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after","/Rubble/rubble_jakerunner__support_waytogo",0.5f);
			
			//Use only at end of level to remind player for end of level comments. Only need this for sentences with missing / removed words
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_warning","/Rubble/rubble_jakerunner_support_help",0.5f);

			//Use only at each support pup action
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered","/Skye/skye_jakerunner_support_imonit",0.5f);
			// While Rubble leads, the support clips are Skye's voice, since Skye is the support
			// pup set in BuildLeadPup.
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered","/Skye/skye_jakerunner_support_yougotit",0.5f);
			
			//Level specific closing comments, as that speech will be added to end of music/in time with end of level jingle sting
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("snowmonster","/Rubble/rubble_jakerunner_achievement_snowmonster",0.5f);
			
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("chicken","/Rubble/rubble_jakerunner_achievement_chickaletta",0.5f);
	
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("mayor","/Rubble/rubble_jakerunner_achievement_mayor",0.5f);
			
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("marshall_achieve","/Rubble/rubble_jakerunner_achievement_marshall",0.5f);

			//Use only when player activates mega pup
			mSoundFXPlayer.LoadAudioClipLocalizable("mega","/Rubble/rubble_jakerunner_mega_building",0.5f);
			// A second "mega" clip under the same key.
			mSoundFXPlayer.LoadAudioClipLocalizable("mega","/Rubble/rubble_jakerunner_mega_treattime",0.5f);

			//Use only when lead pup acknowledges speech bubble comment to level the first time conversation takes place
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder","/Rubble/rubble_jakerunner_holdon",0.5f);
		}
		else
		{
				//Don't care about levels starting with skye
			mSoundFXPlayer.LoadAudioClipLocalizable("start","/Ryder/ryder_missionsetup_jake_intro_rubble",0.5f);

			//Use only when a normal pup uses their speed boost.
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost","/Skye/skye_jakerunner_gottafly",0.5f);

			// Second "speed_boost" clip for Skye; this branch mirrors the Rubble branch key for
			// key, so a key added to one needs adding to the other.
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost","/Skye/skye_jakerunner_pupsaway",0.5f);

			//Use only for a normal pups that runs into a magnet 
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet","/Skye/skye_jakerunner_whoohoo",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet","/Skye/skye_jakerunner_treatmachine",0.5f);

			//Use only for a normal pups when they run into a positive
			mSoundFXPlayer.LoadAudioClipLocalizable("positive","/Skye/skye_jakerunner_yahoo",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("positive","/Skye/skye_jakerunner_yipyip",0.5f);

			//Use only when lead pup trips		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Skye/skye_jakerunner_whoops",0.5f);
			
			//Use only when lead pup nearly trips 		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Skye/skye_jakerunner_whoa",0.5f);
			
			//Use only when lead pup jumps over object 		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Skye/skye_jakerunner_oof",0.5f);
			
			//Use only when lead pup hits negative		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Skye/skye_jakerunner_uhoh",0.5f);
			
			//Called to remind the player if the support pup action is not used for Ry der's reminder speech 
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_reminder","/Skye/skye_jakerunner_support_tapbadge",0.5f);
			
			//Use only at the end of the level - for when a support pup has been activated by the player
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after","/Skye/skye_jakerunner_support_thanksrubble",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after","/Skye/skye_jakerunner_support_waytogorubble",0.5f);
			
			//Use only at end of level to remind player for end of level comments
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_warning","/Skye/skye_jakerunner_support_rubblehelp",0.5f);

			//Use only at each support pup action
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered","/Rubble/rubble_jakerunner_support_hereyago",0.5f);
			// While Skye leads, the support clips are Rubble's voice, matching the support prefab
			// in BuildLeadPup.
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered","/Rubble/rubble_jakerunner_support_imonit",0.5f);
			
			//Level specific closing comments, as that speech will be added to end of music/in time with end of level jingle sting
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("snowmonster","/Skye/skye_jakerunner_achievement_monster",0.5f);
				
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("chicken","/Skye/skye_jakerunner_achievement_chickaletta",0.5f);
	
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("mayor","/Skye/skye_jakerunner_achievement_mayor",0.5f);
			
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("marshall_achieve","/Skye/skye_jakerunner_achievement_marshall",0.5f);

			//Use only when player activates mega pup
			mSoundFXPlayer.LoadAudioClipLocalizable("mega","/Skye/skye_jakerunner_mega_treattime",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("mega","/Skye/skye_jakerunner_mega_woohoo",0.5f);

			//Use only when lead pup acknowledges speech bubble comment to level the first time conversation takes place
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder","/Skye/skye_jakerunner_werecoming",0.5f);
		}
	}
	
	/// <summary>
	/// Picks lead and support prefabs. The support pup is always the pup that is not leading.
	/// </summary>
	public override void BuildLeadPup()
	{
		switch ( PawPatrol_Globals.SELECTED_LEAD_PUP )
		{
			case PawPatrol_Globals.SelectedLeadPup.Skye:
				
				// Skye leads here and Rubble's prefab is reused as the support pup.
				mLeadPupPrefab = ResourceLoader.GETPREFAB( "prefabs/pups/skye/Skye_LeadPup" );
				mSupportPupPrefab = ResourceLoader.GETPREFAB( "prefabs/pups/Rubble/Rubble_LeadPup" );
				break;
				
			case PawPatrol_Globals.SelectedLeadPup.Rubble:
			default:
				// Any value that is not Skye, including an unexpected one, is written back as
				// Rubble, so later reads of SELECTED_LEAD_PUP agree with the prefabs loaded here.
				PawPatrol_Globals.SELECTED_LEAD_PUP = PawPatrol_Globals.SelectedLeadPup.Rubble;
				mLeadPupPrefab = ResourceLoader.GETPREFAB( "prefabs/pups/Rubble/Rubble_LeadPup" );
				mSupportPupPrefab = ResourceLoader.GETPREFAB( "prefabs/pups/skye/Skye_LeadPup" );
				break;
		}	
	}	
}
