/*
 * Collects the resource paths the game passes to the base loader for particles, collectibles, pup
 * prefabs and models, trail effects and audio. Values are plain string constants, so a renamed or
 * moved asset must be changed here too.
 */
using SimpleJSON;

using UnityEngine;

public class PawPatrol_ResourceLoader : ResourceLoader
{
	public const string PARTICLE_EXPLOSION = "prefabs/particle/ExplosionParticle";
	/// <summary>
	/// Holds the same path as PARTICLE_EXPLOSION, so both names load the same prefab.
	/// </summary>
	public const string POWERUP_EXPLOSION = "prefabs/particle/ExplosionParticle";
	public const string SPEED_BOOST_COLLECTED = "prefabs/particle/PupSpeedBoostParticles";
	public const string PUDDLE_SPLASH = "prefabs/particle/CFXM_Splash";
	
	public const string BONE_COLLECTIBLE = "prefabs/powerup/Bone_prefab";
	public const string MEGA_BONE_COLLECTIBLE = "prefabs/powerup/Bone_Mega";
		
	public const string TRAIN_LEVEL_COMPLETE_MUSIC = "audio/music/pawpatrol_gamemusicv1_endsting";
	
	
	public const string MARSHALL_MODEL = "prefabs/pups/marshall/model/Marshall-Animations-1";
	/// <summary>
	/// Points into the chase folder but uses the same file name as MARSHALL_MODEL.
	/// </summary>
	public const string CHASE_MODEL = "prefabs/pups/chase/model/Marshall-Animations-1";
	
	public const string LEAD_PUP_MARSHALL = "prefabs/pups/marshall/MarshallLeadPup";
	public const string LEAD_PUP_CHASE = "prefabs/pups/chase/Chase_LeadPup";
	public const string LEAD_PUP_ZUMA = "prefabs/pups/zuma/Zuma_LeadPup";
	public const string LEAD_PUP_SKYE = "prefabs/pups/skye/Skye_LeadPup";
	/// <summary>
	/// These two folder names start with a capital letter while the other pup folders do not; the
	/// strings must match the asset folders as they are named.
	/// </summary>
	public const string LEAD_PUP_RUBBLE = "prefabs/pups/Rubble/Rubble_LeadPup";
	public const string LEAD_PUP_ROCKY = "prefabs/pups/Rocky/Rocky_LeadPup";
	public const string LEAD_PUP_EVEREST = "prefabs/pups/everest/LeadPup_Everest";
	
	public const string DUST_TRAIL_PREFAB = "prefabs/particle/RunningDustPrefab";
	public const string WATER_TRAIL_PREFAB = "prefabs/particle/RunningWaterPrefab";
	public const string SNOW_TRAIL_PREFAB = "prefabs/particle/RunningSnowPrefab";
	
	public const string TRAIN_WHISTLE = "audio/fx/train_whistle";
	public const string COW_MOO = "audio/fx/cow_moo";

	public const string MARSHALL_SPRAY_CANON = "prefabs/pups/marshall/pack/WaterCanon";
	
	public const string APPLE = "prefabs/chase_mini_activity/apple";
}
