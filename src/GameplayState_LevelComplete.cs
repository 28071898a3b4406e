/*
 * Ends a level and hands off to the next scene. Enter stops the pup, turns the bone count into a
 * badge, and stores that badge for the current level. It grants a level-and-pup achievement and
 * queues a reminder sound. When the audio queue finishes, SoundsComplete starts the transition
 * out. When that completes, transitionComplete picks the next scene from the lead pup.
 */
using UnityEngine;

public class GameplayState_LevelComplete : GameplayState {

	public override void Enter () {
		base.Enter ();
		
		mLeadPup.Command("stop");
		
		
		// The count is kept in a shared global as well as being scored here.
		PawPatrol_Globals.BONES_COLLECTED = mLevel.GetBonesCollected();
		
		PawPatrol_BoneBadge newBadge = PawPatrol_BoneBadge.NONE;
		
		// Checked from the highest threshold down. For example, 100 bones fails the 110 test and
		// passes 95, giving SILVER. 79 bones passes none and stays NONE.
		if(PawPatrol_Globals.BONES_COLLECTED >= 110){
			newBadge = PawPatrol_BoneBadge.GOLD;
		}else if(PawPatrol_Globals.BONES_COLLECTED >= 95){
			newBadge = PawPatrol_BoneBadge.SILVER;
		}else if(PawPatrol_Globals.BONES_COLLECTED >= 80){
			newBadge = PawPatrol_BoneBadge.BRONZE;
		}
		
		// Each level stores the badge even when it is NONE. Only two named pups per level also
		// earn an achievement. A level with no case here records nothing.
		switch(PawPatrol_Globals.SELECTED_LEVEL){
		case PawPatrol_Globals.SelectedLevel.Dock:
			PawPatrol_User.GetCurrentUser().SetPierBadge(newBadge);
			
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Rocky){
				PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.PIER_WITH_ROCKY);
			}
			else if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Zuma){
				PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.PIER_WITH_ZUMA);
			}
			break;
		case PawPatrol_Globals.SelectedLevel.Mountain:
			PawPatrol_User.GetCurrentUser().SetMountainBadge(newBadge);
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Rubble){
				PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.MTN_WITH_RUBBLE);
			}
			else if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Skye){
				PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.MTN_WITH_SKYE);
			}
			break;
		case PawPatrol_Globals.SelectedLevel.Train:
			PawPatrol_User.GetCurrentUser().SetTrainBadge(newBadge);
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Marshall){
				PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.TRAIN_WITH_MARSHALL);
			}
			else if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase){
				PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.TRAIN_WITH_CHASE);
			}
			break;
		case PawPatrol_Globals.SelectedLevel.Downtown:
			PawPatrol_User.GetCurrentUser().SetDowntownBadge(newBadge);
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Chase){
				PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.DWTN_WITH_CHASE);
			}
			else if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Everest){
				PawPatrol_User.GetCurrentUser().GotAchievement(PawPatrol_Achievement.DWTN_WITH_EVEREST);
			}
			break;
		}

		// SoundsComplete runs once the sound player signals that its queue has finished, so the
		// scene change waits for the reminder sound.
		mSoundFX.signalAudioQueueComplete.AddListener(SoundsComplete);
		mSoundFX.PlaySoundFX("level_reminder", true, true);
	}
	
	private void SoundsComplete(){
		mTransition.signalTransitionComplete.AddListener(transitionComplete);
		mTransition.TransitionOut();
	}
	
	private void transitionComplete(bool aTransitionIn){
		// The argument is not read here. The scene depends only on the lead pup, plus the level
		// for Chase: Downtown leads to the Everest activity, any other level to Marshall's. A pup
		// with no case goes to LevelComplete.
		switch(PawPatrol_Globals.SELECTED_LEAD_PUP){
		case PawPatrol_Globals.SelectedLeadPup.Marshall:
			PawPatrol_Globals.SwitchLevel("Chase_mini_activity");
			break;
		case PawPatrol_Globals.SelectedLeadPup.Chase:
			if(PawPatrol_Globals.SELECTED_LEVEL == PawPatrol_Globals.SelectedLevel.Downtown){
				PawPatrol_Globals.SwitchLevel("Everest_mini_activity");
			}
			else{
				PawPatrol_Globals.SwitchLevel("Marshall_mini_activity");
			}
			break;
		case PawPatrol_Globals.SelectedLeadPup.Rubble:
			PawPatrol_Globals.SwitchLevel("Skye_mini_activity_2");
			break;
		case PawPatrol_Globals.SelectedLeadPup.Skye:
			PawPatrol_Globals.SwitchLevel("Rubble_mini_activity");
			break;
		case PawPatrol_Globals.SelectedLeadPup.Rocky:
			PawPatrol_Globals.SwitchLevel("Zuma_mini_activity");
			break;
		case PawPatrol_Globals.SelectedLeadPup.Zuma:
			PawPatrol_Globals.SwitchLevel("Rocky_mini_activity");
			break;
		case PawPatrol_Globals.SelectedLeadPup.Everest:
			PawPatrol_Globals.SwitchLevel("Chase_mini_activity_2");
			break;
		default:
			PawPatrol_Globals.SwitchLevel("LevelComplete");
			break;
		}
	}

	public override void Execute(int aStep){
		base.Execute(aStep) ;
		// Only the lead pup is stepped, so the level itself stops updating in this state.
		mLeadPup.Execute(aStep);			
	}
}
