/*
 * Keeps the pup's collisions and target depth in line with the depth trigger directly beneath it.
 * Start sets default collision rules for the character layer. Each Execute casts downward onto the
 * depth-trigger layer; on a DepthTrigger it chooses which of buildings, cliffs and ground to
 * collide with and takes a target z from the gameplay controller. Collision flags are rewritten
 * only when the layer differs from the last one seen. The target goes into mLeadPup.mTargetZDepth,
 * which LeadPup eases toward; with nothing below, it becomes 0.
 */
using System.Collections;
using UnityEngine;

public class LeadPup_Feet : UpdateableBehaviour
{
	public LeadPup mLeadPup;
	protected int mDepthTriggerLayerMask;
	/// <summary>
	/// Starting at NONE ensures the first trigger found applies its collision flags.
	/// </summary>
	protected DepthTrigger.ZDepthLayer mLastZDepthLayer;

	public PawPatrol_GameplayController mGameplayController;
	public float mDistThreshold = 1f;
	
	public void Start()
	{
		mDepthTriggerLayerMask = ( 1 << PawPatrol_Layers.DEPTH_TRIGGERS_LAYER );
		mLastZDepthLayer = DepthTrigger.ZDepthLayer.NONE;

		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.IGNORE_COLLISIONS_LAYER);
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.DEPTH_TRIGGERS_LAYER);

		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.BUILDINGS_LAYER);

		// Passing false re-enables a collision, so ground and obstacles collide by default while
		// the other listed layers are ignored.
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.GROUND_LAYER, false);
		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.CLIFFS_LAYER);

		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.CLICKABLES_LAYER);

		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.NO_RENDER);

		Physics.IgnoreLayerCollision(PawPatrol_Layers.CHARACTER_LAYER, PawPatrol_Layers.OBSTACLES_LAYER, false);
	}

	public override void Constructor(Hashtable aObject)
	{
		mGameplayController = aObject["gameplay_controller"] as PawPatrol_GameplayController;
	}
	
	public override void Execute(int aStep)
	{
		RaycastHit r;

		// The ray is infinitely long and points straight down, testing only depth triggers, so any
		// trigger below counts however far away it is.
		if(Physics.Raycast(	transform.position,
							-Vector3.up,
							out r,
							float.PositiveInfinity,
							mDepthTriggerLayerMask) )
		{			
			DepthTrigger depthTrigger = r.collider.gameObject.GetComponent<DepthTrigger>();
			
			if(depthTrigger)
			{
				bool ignoreBuildings			= true;
				bool ignoreCliffs				= true;
				bool ignoreGround				= true;
				// These defaults apply to any layer not matched below: all three layers stay
				// ignored and the target is 0.
				float targetZDepth		= 0f;

				// Each higher layer adds collisions. Water ignores all three, Ground collides with
				// ground only, Buildings adds buildings, and Cliffs collides with all three.
				switch(depthTrigger.zDepthLayer)
				{
					case DepthTrigger.ZDepthLayer.Water:
					{
						ignoreBuildings			= true;
						ignoreCliffs				= true;
						ignoreGround				= true;
						targetZDepth		= mGameplayController.waterTargetZDepth;
					}
					break;

					case DepthTrigger.ZDepthLayer.Ground:
					{
						ignoreBuildings			= true;
						ignoreCliffs				= true;
						ignoreGround				= false;
						targetZDepth		= mGameplayController.groundTargetZDepth;
					}
					break;

					case DepthTrigger.ZDepthLayer.Buildings:
					{
						ignoreBuildings			= false;
						ignoreCliffs				= true;
						ignoreGround				= false;
						targetZDepth		= mGameplayController.buildingsTargetZDepth;
					}
					break;

					case DepthTrigger.ZDepthLayer.Cliffs:
					{
						ignoreBuildings			= false;
						ignoreCliffs				= false;
						ignoreGround				= false;
						targetZDepth		= mGameplayController.cliffsTargetZDepth;
					}
					break;
				}

				// Global layer rules are touched only on a layer change, not on every step.
				if(mLastZDepthLayer != depthTrigger.zDepthLayer)
				{
					Physics.IgnoreLayerCollision(	PawPatrol_Layers.CHARACTER_LAYER, 
													PawPatrol_Layers.BUILDINGS_LAYER, 
													ignoreBuildings);

					Physics.IgnoreLayerCollision(	PawPatrol_Layers.CHARACTER_LAYER, 
													PawPatrol_Layers.CLIFFS_LAYER, 
													ignoreCliffs);

					Physics.IgnoreLayerCollision(	PawPatrol_Layers.CHARACTER_LAYER, 
													PawPatrol_Layers.GROUND_LAYER, 
													ignoreGround);

					mLastZDepthLayer = depthTrigger.zDepthLayer;
				}

				// The target moves only when the trigger asks for it; otherwise the previous
				// target stays.
				if(depthTrigger.mShouldChangeZDepth && mLeadPup.mTargetZDepth != targetZDepth)
				{
					mLeadPup.mTargetZDepth = targetZDepth;
				}
			}

		}else
		{
            // A ray that finds no trigger sends the pup toward z 0. A hit collider without a
            // DepthTrigger changes nothing.
            mLeadPup.mTargetZDepth = 0;
		}
	}
}
