/*
 * Holds per-clip playback speeds, which LeadPup.Animate applies whenever it cross-fades.
 * getAnimationSpeed lowercases the name, so Glide_Up and glide_up match the same entry. Sneeze and
 * sniff are fixed at 2, and any unlisted clip such as StepBack or Shake plays at 1.
 */
using UnityEngine;

public class LeadPup_AnimationSpeeds : MonoBehaviour {
		public float idleAnimSpeed = 1f;
		public float runAnimSpeed = 1f;
		public float jumpAnimSpeed = 1f;
		public float doubleJumpAnimSpeed = 1f;
		public float glideDownAnimSpeed = 1f;
		public float glideUpAnimSpeed = 1f;
		public float glideTransitionAnimSpeed = 1f;
		public float landAnimSpeed = 1f;
		public float slideToStopAnimSpeed = 1f;
		
		public float getAnimationSpeed(string aAnimationName){
				
				// Calling ToLower on a null name throws, so callers must pass a clip name.
				switch (aAnimationName.ToLower()) {
				
						case "idle":
								return idleAnimSpeed;
								
						case "run":
								return runAnimSpeed;
								
						case "jump":
							return jumpAnimSpeed;
							
						case "double_jump":
							return doubleJumpAnimSpeed;
							
						case "glide_up":
							return glideUpAnimSpeed;
							
						case "glide_down":
							return glideDownAnimSpeed;
							
						case "glide_transition":
							return glideTransitionAnimSpeed;
							
						case "land":
							return landAnimSpeed;
							
						case "slide_to_stop":
							return slideToStopAnimSpeed;

						case "sneeze":
						case "sniff":
							return 2f;
						default:
							return 1f;
				}
		}
}
