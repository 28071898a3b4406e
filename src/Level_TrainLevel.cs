using UnityEngine;
using System.Collections;

/// <summary>
/// Level setup for the train run: dust trail, end sting music, and voice clips for Chase or
/// Marshall as lead pup.
/// </summary>
public class Level_TrainLevel : Level
{
	public override void Constructor( Hashtable aObject )
	{
		//Call base class constructor
		base.Constructor( aObject );

		//Level Complete Sound needs to be added directly to the music track 
		mLevelCompleteMusic = ResourceLoader.GETAUDIOCLIP("audio/music/pawpatrol_gamemusicv1_endsting");
		
		//Set the trail prefab
		dustTrailPrefabPath = "prefabs/particle/RunningDustPrefab";
	}

	/// <summary>
	/// Shared train sounds load first; voice clips then depend on which pup leads.
	/// </summary>
	public override void LoadSoundFXClips()
	{
		//Add any other sounds to load here
		base.LoadSoundFXClips();
		
		// These effect clips load for every lead pup.
		mSoundFXPlayer.LoadAudioClip("puddle","audio/fx/train/water_splash_puddle", 0.5f);
		mSoundFXPlayer.LoadAudioClip("train_whistle","audio/fx/train/train_whistle_toot_toot",0.5f);
		mSoundFXPlayer.LoadAudioClip("cow_moo","audio/fx/cow_moo",0.5f);
		mSoundFXPlayer.LoadAudioClip("land","audio/fx/footsteps_impacts/impact_generic",0.5f);
		mSoundFXPlayer.LoadAudioClip("skid","audio/fx/footsteps_impacts/skid_generic",0.5f);
		
		mSoundFXPlayer.LoadAudioClip("cattle_door","audio/fx/train/barn_door_1",0.5f);
		mSoundFXPlayer.LoadAudioClip("boulders","audio/fx/train/boulder_tumble_1",0.5f);
		mSoundFXPlayer.LoadAudioClip("spray","audio/fx/train/water_spray_loop",0.5f);
		mSoundFXPlayer.LoadAudioClip("crane","audio/fx/train/crane_arm",0.5f);
		mSoundFXPlayer.LoadAudioClip("run","audio/fx/footsteps_impacts/running_generic_2",0.5f);
		mSoundFXPlayer.LoadAudioClip("eagle_scream","audio/fx/train/eagle_scream",0.5f);
		mSoundFXPlayer.LoadAudioClip("eagle_flap","audio/fx/train/eagle_wing_flap",0.5f);
		mSoundFXPlayer.LoadAudioClip("baa","audio/fx/misc/baa_4",0.5f);
		mSoundFXPlayer.LoadAudioClip("net_shoot","audio/fx/train/net_gun",0.5f);
		
		// Any lead pup other than Chase falls to the Marshall branch.
		if ( PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase )
		{
			//Called to introduce the level, notice it contains Chases name, so this intro is only valid when Chase is the lead pup
			mSoundFXPlayer.LoadAudioClipLocalizable("start","/Ryder/ryder_missionsetup_train_intro_chase",0.5f);
			
			//Use only when the lead pup is Chase, as he obvisouly cant shout at himself about the eagle
			mSoundFXPlayer.LoadAudioClipLocalizable("eagle","/Chase/chase_trainrunner_watchout",0.5f);
			
			//Use only for a normal pups that runs into a magnet 
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet","/Chase/chase_trainrunner_bringontreats",0.5f);
			// Second "magnet" clip under the same key; paired keys hold more than one line for the
			// same event.
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet","/Chase/chase_trainrunner_moretreats",0.5f);

			//Use only when a normal pup uses their speed boost.
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost","/Chase/chase_trainrunner_allright",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost","/Chase/chase_trainrunner_policpup",0.5f);
			
			//Use only when a normal pup uses their mega pup boost.
			mSoundFXPlayer.LoadAudioClipLocalizable("mega","/Chase/chase_trainrunner_mega_belly",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("mega","/Chase/chase_trainrunner_mega_pawsome",0.5f);

			//Use only for a normal pups when they run into a positive
			mSoundFXPlayer.LoadAudioClipLocalizable("positive","/Chase/chase_trainrunner_goodwork",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("positive","/Chase/chase_trainrunner_upholdlaws",0.5f);
			
			//Use only when lead pup trips		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Chase/chase_trainrunner_whoa",0.5f);
			
			//Use only when lead pup nearly trips 		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Chase/chase_trainrunner_whoops",0.5f);
			
			//Use only when lead pup jumps over object 		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Chase/chase_trainrunner_watchout",0.5f);
			
			//Use only when lead pup acknowledges speech bubble comment to level the first time conversation takes place. Different clips for different pups as they talk about different locations
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder","/Chase/chase_trainrunner_onourway",0.5f);
			// The "_alt" keys hold separate clips under their own names, so a caller picks them by
			// key and not from the main pool.
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder_alt","/Chase/chase_trainrunner_comingcali",0.5f);

			//Use only when Chase wants the support pup to jump in
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_warning","/Chase/chase_trainrunner_support_need",0.5f);
			
			//Use at each support pup action
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered","/Marshall/marshall_trainrunner_support_imhere",0.5f);
			// While Chase leads, support clips are Marshall's voice, since Marshall is the support
			// prefab in BuildLeadPup.
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered","/Marshall/marshall_trainrunner_support_onit",0.5f);

			//Called when lead pup is Chase to remind the player if the support pup action is not used for Ryder's reminder speech 
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_reminder","/Chase/chase_trainrunner_support_tapbadge",0.5f);
			
			//Use only at the end of the level, when support pup actions are used by the player
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after","/Chase/chase_trainrunner_support_thanks",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after","/Chase/chase_trainrunner_support_waytogo",0.5f);
			
			//Level specific closing comments,as that speech will be added to end of music/in time with end of level jingle sting
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("horn","/Chase/chase_trainrunner_achievement_horn",0.5f);
			
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("goat","/Chase/chase_trainrunner_achievement_garbie",0.5f);
	
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("boogy","/Chase/chase_trainrunner_achievement_pupup",0.5f);
			
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("katie", "/Chase/chase_trainrunner_achievement_katie",0.5f);
			// "katie_alt" is a separate key, unlike the pooled duplicate keys.
			mSoundFXPlayer.LoadAudioClipLocalizable("katie_alt", "/Chase/chase_trainrunner_achievement_katie_alt",0.5f);

		}
		else
		{
			// Marshall's branch loads both "start" and "start_alt", where Chase's branch loads
			// only "start".
			mSoundFXPlayer.LoadAudioClipLocalizable("start","/Ryder/ryder_missionsetup_train_intro_marshall",0.5f);
			
			// A caller asking for "start_alt" finds it only while Marshall leads.
			mSoundFXPlayer.LoadAudioClipLocalizable("start_alt","/Ryder/ryder_missionsetup_train_intro_marshall_alt",0.5f);

			//Ue only for when the lead pup is Marshall to shout out to warn the support pup
			mSoundFXPlayer.LoadAudioClipLocalizable("eagle","/Marshall/marshall_trainrunner_whoops_eagle",0.5f);
			
			//Use only for a normal pups that runs into a magnet 
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet","/Marshall/marshall_trainrunner_treattime",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("magnet","/Marshall/marshall_trainrunner_tremendous",0.5f);

			//Use only when a normal pup uses their speed boost.
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost","/Marshall/marshall_trainrunner_firedup",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("speed_boost","/Marshall/marshall_trainrunner_arroo",0.5f);
			
			//Use only when a normal pup uses their mega pup boost.
			mSoundFXPlayer.LoadAudioClipLocalizable("mega","/Marshall/marshall_trainrunner_mega_pawsome",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("mega","/Marshall/marshall_trainrunner_mega_gotit",0.5f);

			//Use only for a normal pups when they run into a positive
			mSoundFXPlayer.LoadAudioClipLocalizable("positive","/Marshall/marshall_trainrunner_alright",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("positive","/Marshall/marshall_trainrunner_yahoo",0.5f);

			//Use only when lead pup trips		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Marshall/marshall_trainrunner_whoops",0.5f);
			
			//Use only when lead pup nearly trips 		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Marshall/marshall_trainrunner_whoa",0.5f);
			
			//Use only when lead pup jumps over object 		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Marshall/marshall_trainrunner_yikes",0.5f);
			
			//Use only when lead pup hits negative		
			mSoundFXPlayer.LoadAudioClipLocalizable("warning","/Marshall/marshall_trainrunner_oof",0.5f);
			
			//Use only when lead pup acknowledges speech bubble comment to level the first time conversation takes place. Different clips for different pups as they talk about different locations
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder","/Marshall/marshall_trainrunner_werecomingcali",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("level_reminder_alt","/Marshall/marshall_trainrunner_onourwaykatie",0.5f);
			
			//Use only when Marshall wants the support pup to jump in
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_warning","/Marshall/marshall_trainrunner_support_chase",0.5f);

			//Use only at each support pup action
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered","/Chase/chase_trainrunner_support_reporting",0.5f);
			// While Marshall leads, support clips are Chase's voice.
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_triggered","/Chase/chase_trainrunner_support_onit",0.5f);

			//Called when lead pup is Marshall to remind the player if the support pup action is not used for Ryders reminder speech 
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_reminder","/Marshall/marshall_trainrunner_support_tapbadge",0.5f);
			
			//Use only at the end of the level - for when a support pup has been activated by the player
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after","/Marshall/marshall_trainrunner_support_thanks",0.5f);
			mSoundFXPlayer.LoadAudioClipLocalizable("support_pup_after","/Marshall/marshall_trainrunner_support_waytogo",0.5f);
			
			//Level specific closing comments, as that speech will be added to end of music/in time with end of level jingle sting
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("horn","/Marshall/marshall_trainrunner_achievement_horn",0.5f);
			
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("goat","/Marshall/marshall_trainrunner_achievement_garbie",0.5f);
	
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("boogy","/Marshall/marshall_trainrunner_achievement_puppup",0.5f);
			
			//Use only when end of level achievement is activated by player
			mSoundFXPlayer.LoadAudioClipLocalizable("katie","/Marshall/marshall_trainrunner_achievement_katie",0.5f);
			// Both branches have to load the same achievement keys, or a key asked for at level
			// end has no clip for one of the pups.
			mSoundFXPlayer.LoadAudioClipLocalizable("katie_alt","/Marshall/marshall_trainrunner_achievement_katie_alt",0.5f);
		}
	}
	
	/// <summary>
	/// Picks lead and support prefabs; the two pups swap roles depending on which one leads.
	/// </summary>
	public override void BuildLeadPup()
	{
		switch ( PawPatrol_Globals.SELECTED_LEAD_PUP )
		{
			case PawPatrol_Globals.SelectedLeadPup.Marshall:
				
				mLeadPupPrefab 		= ResourceLoader.GETPREFAB( "prefabs/pups/marshall/MarshallLeadPup" );
				mSupportPupPrefab 	= ResourceLoader.GETPREFAB( "prefabs/pups/chase/Chase_LeadPup" );
				break;
				
			case PawPatrol_Globals.SelectedLeadPup.Chase:
			default:
				// An unexpected value is forced to Chase, keeping the global in step with the
				// prefabs loaded below.
				PawPatrol_Globals.SELECTED_LEAD_PUP = PawPatrol_Globals.SelectedLeadPup.Chase;
				mLeadPupPrefab 		= ResourceLoader.GETPREFAB( "prefabs/pups/chase/Chase_LeadPup" );
				mSupportPupPrefab 	= ResourceLoader.GETPREFAB( "prefabs/pups/marshall/MarshallLeadPup" );
				break;
		}	
	}	
}
