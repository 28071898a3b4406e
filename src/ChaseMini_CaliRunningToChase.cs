using UnityEngine;

/// <summary>
/// Slides Cali along her transform, with no physics force, toward the controller's clothespin
/// location while she keeps facing the lead pup. Within 0.3 units it idles the pup and enters the
/// clothespin state.
/// </summary>
public class ChaseMini_CaliRunningToChase : ChaseMini_State
{

	Vector3 mDirection;	
	float mMaxVelocity = 3;
	protected Transform mTargetTransform;


	public override void Enter()
	{
		base.Enter();
		
		Time.timeScale = 1;
		
		mTargetTransform = mChaseMiniController.mCaliClothespinLocation.transform;
		
		mCali.Animate("Run", 0.1f);
	}
	

	public override void Execute(int aStep)
	{
		base.Execute(aStep);
		
		// Calc Angle
		float deltaX = mLeadPup.transform.position.x - mCali.transform.position.x;
		float deltaZ = mLeadPup.transform.position.z - mCali.transform.position.z;
		float angle = (Mathf.Atan2(deltaX, deltaZ) * Mathf.Rad2Deg) - 90;
		
		mCali.mMesh.transform.rotation = Quaternion.Euler(mCali.mMesh.transform.eulerAngles.x, angle, mCali.mMesh.transform.eulerAngles.z);
		
		Vector3 distVector = mTargetTransform.position - mCali.transform.position;
		float distMax = .05f;
		float posMod;
		// The step is a fixed 0.05 units: at a distance of 2, posMod is 0.025 and the move is 2 ×
		// 0.025 = 0.05. Inside 0.05 she would move 1% of the remaining gap.
		if (distVector.magnitude > distMax)
			posMod = distMax / distVector.magnitude; // how far should I move towards target per frame
		else
			posMod = .01f;
		
		mCali.transform.position = mCali.transform.position + (distVector * posMod);
		
	
		// At 0.3 units this stops well before the fine 1% stepping above comes into play.
		float dist = Vector3.Distance(mTargetTransform.position, mCali.rigidbody.transform.position);
		if (dist < .3f)
		{
			mLeadPup.Animate("Idle", 1f);
			ReachedDestination();
		
		}

	}

	public override void Exit()
	{
		
	}
	void ReachedDestination()
	{
		mChaseMiniController.EnterClothespinState();
	}
}
