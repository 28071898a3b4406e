/*
 * Passes the wall trigger's enter events to any boulder that touches it and marks that boulder
 * washed away; other colliders are ignored.
 */
using UnityEngine;

public class MarshallMini_FrontWall : MonoBehaviour
{
	public SimpleTrigger mTrig;


	// Use this for initialization
	void Start()
	{
		mTrig.onTriggerEnter += onTriggerEnter;
	}

	private void onTriggerEnter(Collider aCollider, SimpleTrigger s)
	{
		MarshallMini_Boulder boulder = aCollider.gameObject.GetComponent<MarshallMini_Boulder>();
		if (boulder != null)
        {
			boulder.WashedAway();
        }
	}
}
