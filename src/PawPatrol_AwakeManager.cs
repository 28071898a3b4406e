/*
 * Keeps its object alive across scene loads; its pause handler takes no action.
 */
using UnityEngine;

public class PawPatrol_AwakeManager : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad(this);	
	}
	
	void OnApplicationPause(bool aPaused){
		if(aPaused){
		}
	}
}
